using UnityEngine;

public class DontDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Marked persistent only while scene 0 is loaded, and it stays persistent once marked.
		if(Application.loadedLevel==0)
		{
			DontDestroyOnLoad (this.gameObject);
		}
	}
}
