/*
 * Plays the flash animation and shakes the camera together through one shared instance.
 */
using UnityEngine;

public class ScreenFlasher : MonoBehaviour {

	public Animation flashAnim;

	public static ScreenFlasher instance;

	 void Awake(){
		instance = this;
	}

	public void Flash(){
		flashAnim.Play();
		CameraFollow.instance.VibrateCamera();
	}

}
