/*
 * Switches the button between two sprites every half second while the object stays active.
 */
using UnityEngine;
using System.Collections;

public class anim_btn_WatchReply : MonoBehaviour {

	public Sprite sprite_EveryplayOff,sprite_EveryplayOn;

	public GameObject obj_btn_Watch_Reply;
	
	bool istoggle;

	// Use this for initialization
	void Start () {

		toggler ();
	
	}

	void toggler()
	{
		StartCoroutine ("toggler_anim");
	}

	/// <summary>
	/// Each run ends by calling toggler again, which starts a new run, so the switching repeats
	/// without end.
	/// </summary>
	IEnumerator toggler_anim()
	{
		yield return new WaitForSeconds (0.5f);

		if (istoggle) {
			obj_btn_Watch_Reply.GetComponent<UnityEngine.UI.Image> ().sprite = sprite_EveryplayOff;
		} else {
			obj_btn_Watch_Reply.GetComponent<UnityEngine.UI.Image> ().sprite = sprite_EveryplayOn;
		}

		istoggle = !istoggle;

		//Repeat
		toggler ();
	}
	
}
