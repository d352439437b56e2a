using UnityEngine;

public class FlyAway : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Rises 10 units per second. The object needs a Renderer for OnBecameInvisible to fire.
		transform.localPosition=new Vector3(transform.localPosition.x,
		                                    transform.localPosition.y+Time.deltaTime*10,
		                                    transform.localPosition.z);
	
	}
   
   
   void OnBecameInvisible()
	{
		Destroy(gameObject);
	}
}
