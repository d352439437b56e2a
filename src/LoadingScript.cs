/*
 * Draws a Loading label on each GUI pass with font size 15% of screen width (162 on a 1080-wide
 * screen). A second label in default style is drawn while a level is loading.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour {

	public Font myfont;

	// Use this for initialization
	void Start () {
		
	}
	
	void OnGUI(){

		GUIStyle fontStyle=new GUIStyle();

		float fontSize = (Screen.width*0.15f);

		fontStyle.fontSize=((int)(fontSize));

		fontStyle.font=myfont;

		// The x position is 0, since half the width minus half the width cancels.
		GUI.Label(new Rect(Screen.width/2-Screen.width/2,Screen.height*0.5f,Screen.width/2,Screen.height*0.25f),"Loading...",fontStyle);
		
		if(Application.isLoadingLevel)
		{						
			GUI.Label (new Rect (((Screen.width/2)-((Screen.width*0.3f)/2)), ((Screen.height*0.6f)+Screen.height*0.03f), ((Screen.width) * 0.3f), (Screen.height)*0.13f), "Loading...");
		}
	}
}
