using UnityEngine;

public class IsVisible : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Needs a Renderer on this object; it is destroyed once no camera draws it.
	/// </summary>
	void OnBecameInvisible()
	{
		Destroy(gameObject);
	}
}
