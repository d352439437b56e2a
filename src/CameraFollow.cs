using UnityEngine;
using System.Collections;

public class CameraFollow : MonoBehaviour {

	public static CameraFollow instance;
	public float vibrateTime = 0.2f;
	public float vibrateAmount = 0.1f;

	bool isVibrating;

	void Awake(){
		instance = this;
	}

	/// <summary>
	/// Shakes the camera for vibrateTime seconds, then puts it back where it was. A shake
	/// asked for during another one is ignored.
	/// </summary>
	public void VibrateCamera(){
		if(!isVibrating){
			StartCoroutine(Vibrate());
		}
	}

	IEnumerator Vibrate(){
		isVibrating = true;
		Vector3 startPos = transform.localPosition;
		for(float timer = 0; timer < vibrateTime; timer += Time.deltaTime){
			transform.localPosition = startPos + UnityEngine.Random.insideUnitSphere * vibrateAmount;
			yield return null;
		}
		transform.localPosition = startPos;
		isVibrating = false;
	}

}
