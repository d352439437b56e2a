/*
 * When a tile named BG1 or BG2 enters this trigger, it moves to 10 units above the other tile, so
 * the two backgrounds loop.
 */
using UnityEngine;

public class BgSpawner : MonoBehaviour {
	public GameObject bg1,bg2;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		// Matching is by object name only, so other colliders do nothing.
		if (other.name=="BG1") {
			bg1.transform.localPosition = new Vector3 (bg1.transform.localPosition.x, bg2.transform.localPosition.y + 10, bg1.transform.localPosition.z);
		}
		if (other.name == "BG2") {
			bg2.transform.localPosition= new Vector3 (bg2.transform.localPosition.x, bg1.transform.localPosition.y + 10, bg2.transform.localPosition.z);
		}
	}
}
