// Stand-in for the ad service (no ads are shown): CallShowAds prints that an ad shows, and
// CallVideo answers the active scripts that implement SaveByVideoInteface on the object of the
// button that asked (EventSystem's selected object or one of its parents), or every active one
// when no button is selected, with one outcome: RewardPlayer unless the host set Outcome to
// AdsSkipped or NoAdsFound.
using UnityEngine;
using UnityEngine.EventSystems;

public interface SaveByVideoInteface {
	void RewardPlayer ();
	void Refilled ();
	void AdsSkipped ();
	void NoAdsFound ();
}

public class Service : MonoBehaviour {

	public static string Outcome = "RewardPlayer";

	public void CallShowAds ()
	{
		Engine.Print ("[ad] an ad shows");
	}

	public void CallVideo (int video)
	{
		Engine.Print ("[ad] rewarded video " + video + ": " + Outcome);
		EventSystem events = EventSystem.current;
		GameObject button = events == null ? null : events.currentSelectedGameObject;
		foreach (MonoBehaviour listener in FindObjectsOfType<MonoBehaviour> ()) {
			SaveByVideoInteface answer = listener as SaveByVideoInteface;
			if (answer == null || !listener.enabled || !Asked (button, listener.transform))
				continue;
			if (Outcome == "AdsSkipped")
				answer.AdsSkipped ();
			else if (Outcome == "NoAdsFound")
				answer.NoAdsFound ();
			else
				answer.RewardPlayer ();
		}
	}

	/// <summary>Whether the listener is on the button's object or one of its parents; any listener when no button is selected.</summary>
	static bool Asked (GameObject button, Transform listener)
	{
		if (button == null)
			return true;
		for (Transform t = button.transform; t != null; t = t.parent)
			if (t == listener)
				return true;
		return false;
	}
}
