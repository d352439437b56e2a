/*
 * Fades the camera in, reloads the play count, clears NO_CHANCE_LEFT and loads Menu after 6
 * seconds; G loads it at once.
 */
using UnityEngine;
using System.Collections;

public class Logo_handler : MonoBehaviour {

	// Use this for initialization
	public bool delPref;

	void Start () {

		// With delPref set, all saved data is wiped before count_Plays is read, so it reads 0.
		if(delPref)
			PlayerPrefs.DeleteAll();


			popup_OutOfMoves.count_Plays=PlayerPrefs.GetInt("count_Plays");
		
			StartCoroutine("gotoMenu");
		
			iTween.CameraFadeAdd();
			iTween.CameraFadeFrom(1.0f, 2.0f);
		
			PlayerPrefs.SetInt(MySelectionController.NO_CHANCE_LEFT, 0);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void G(){
		Application.LoadLevel("Menu");
	}

	IEnumerator gotoMenu()
	{
		yield return new WaitForSeconds(6f);
		Application.LoadLevel("Menu");
	}
}
