// Stand-in for iTween (not iTween itself): a small working replacement of the tween calls that
// the game's scripts make. Each tween is a component on its target that moves one value
// linearly to the target value over the time given, then removes itself; a new tween of the
// same kind on the same object replaces the old one. The camera fade is an object whose colour
// alpha the fade moves.
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour {

	enum Kind { Scale, Move, Fade }

	static GameObject cameraFade;

	Kind kind;
	Vector3 from, to;
	float time, elapsed;

	public static void ScaleTo (GameObject target, Vector3 scale, float time)
	{
		Add (target, Kind.Scale, target.transform.localScale, scale, time);
	}

	public static void MoveTo (GameObject target, Vector3 position, float time)
	{
		Add (target, Kind.Move, target.transform.position, position, time);
	}

	/// <summary>Adds the full-screen fade overlay, black and clear, once.</summary>
	public static GameObject CameraFadeAdd ()
	{
		if (!cameraFade) {
			cameraFade = new GameObject ("iTween Camera Fade");
			cameraFade.AddComponent<Image> ().color = new Color (0, 0, 0, 0);
		}
		return cameraFade;
	}

	/// <summary>Sets the overlay's alpha to amount at once, then fades it to clear over time.</summary>
	public static void CameraFadeFrom (float amount, float time)
	{
		if (!cameraFade)
			return;
		Color c = cameraFade.GetComponent<Image> ().color;
		c.a = amount;
		cameraFade.GetComponent<Image> ().color = c;
		Add (cameraFade, Kind.Fade, new Vector3 (amount, 0, 0), Vector3.zero, time);
	}

	public static void CameraFadeTo (float amount, float time)
	{
		if (cameraFade)
			Add (cameraFade, Kind.Fade, new Vector3 (cameraFade.GetComponent<Image> ().color.a, 0, 0), new Vector3 (amount, 0, 0), time);
	}

	static void Add (GameObject target, Kind kind, Vector3 from, Vector3 to, float time)
	{
		foreach (iTween old in target.GetComponents<iTween> ())
			if (old.kind == kind)
				Destroy (old);
		Engine.Print ("[tween] " + kind + " " + target.name + " " + (kind == Kind.Fade ? "alpha " + to.x : to.ToString ()) + " over " + time + " s");
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.from = from;
		tween.to = to;
		tween.time = time;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float done = time > 0 ? Mathf.Clamp01 (elapsed / time) : 1;
		Vector3 value = Vector3.Lerp (from, to, done);
		if (kind == Kind.Scale)
			transform.localScale = value;
		else if (kind == Kind.Move)
			transform.position = value;
		else {
			Color c = GetComponent<Image> ().color;
			c.a = value.x;
			GetComponent<Image> ().color = c;
		}
		if (done >= 1)
			Destroy (this);
	}
}
