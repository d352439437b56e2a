/*
 * Stretches this object to fill the orthographic camera's view every frame, and exposes the view's
 * height and width as static values.
 */
using UnityEngine;

public class ScaleToScreenSize : MonoBehaviour {

	public static float height;
	public static float width;
	public Camera  bgcam;

	void Start () {

		height = bgcam.orthographicSize * 2f;
		// Width follows the screen's aspect ratio: with camera size 5 on a 1920 by 1080 screen,
		// height is 10 and width is about 17.8.
		width = height * Screen.width / Screen.height;
		transform.localScale = new Vector3 (width, height, 1f);

	}
	
	void Update () {

		height = bgcam.orthographicSize * 2f;
		width = height * Screen.width / Screen.height;
		transform.localScale = new Vector3 (width, height, 1f);

	}
}
