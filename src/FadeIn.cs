using UnityEngine;

public class FadeIn : MonoBehaviour {

	public GameObject image;
	// Use this for initialization
	void Start () {
		// Fades 2 s after start, then loads Menu 1 s later.
		Invoke ("fadeIn", 2.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void fadeIn()
	{
		image.GetComponent<Animator>().SetBool("IsFade",true);
		Invoke ("LevelLoad",1.0f);
	}

	void LevelLoad()
	{
		Application.LoadLevel ("Menu");
	}
}
