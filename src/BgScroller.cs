/*
 * Places two background tiles one camera height apart and slides both down each frame while
 * Plyer_Control.IsGameon is true, with collider__ one full height below the start point.
 */
using UnityEngine;
public class BgScroller : MonoBehaviour {

	Vector2 Position;//screen width and height 
	
	public Camera bgCam;//main camera
	
	public GameObject Bg1,Bg2,collider__;
	
	public static float bgsped=5;
	
	void Start () {
		
		Vector3 mCamPos=new Vector3 (0, 0, 0);
		
		
		Position = bgCam.ScreenToWorldPoint (new Vector2 (Screen.width, Screen.height));
		
		
		
		Bg1.transform.localPosition = mCamPos;
		// orthographicSize is half the view height, so doubling it stacks Bg2 directly above Bg1.
		Bg2.transform.localPosition = new Vector3 (mCamPos.x, (mCamPos.y + bgCam.orthographicSize*2), mCamPos.z);
		
		collider__.transform.localPosition = new Vector3 (mCamPos.x, -(bgCam.orthographicSize*2), mCamPos.z);
	}
	
	// Update is called once per frame
	 void Update () {

		if (Plyer_Control.IsGameon) {
			// Speed is in units per second: with bgsped 5 at 60 fps each tile drops about 0.083
			// per frame. bgsped is static, so any script can change it.
			Bg1.transform.localPosition = new Vector3 (Bg1.transform.localPosition.x, Bg1.transform.localPosition.y - Time.deltaTime * bgsped, Bg1.transform.localPosition.z);
			Bg2.transform.localPosition = new Vector3 (Bg2.transform.localPosition.x, Bg2.transform.localPosition.y - Time.deltaTime * bgsped, Bg2.transform.localPosition.z);
		}
	}
}
