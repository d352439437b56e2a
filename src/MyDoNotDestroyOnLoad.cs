using UnityEngine;

public class MyDoNotDestroyOnLoad : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Keeps this object alive across later Application.LoadLevel scene changes.
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
