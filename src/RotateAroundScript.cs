using UnityEngine;

public class RotateAroundScript : MonoBehaviour {

	private Color startcolour=Color.blue;
	private Color endcolor=Color.green;

	float timeLeft;
	Color targetColor;
	public float speed=20f;
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {

		// Spins the sprite about its own position at speed degrees per second.
		gameObject.transform.RotateAround (transform.position, Vector3.forward, (speed*Time.deltaTime));
		// Once less than one frame of the transition remains, the colour snaps to the target and a
		// new random target is picked with a one second transition.
		if (timeLeft <= Time.deltaTime)
		{
			// transition complete
			// assign the target color
			GetComponent<SpriteRenderer>().color = targetColor;
			// start a new transition
			targetColor = new Color(Random.value,Random.value,Random.value);    
			timeLeft = 1.0f;
		}
		else
		{
			// transition in progress
			// calculate interpolated color
			GetComponent<SpriteRenderer>().color = Color.Lerp(GetComponent<SpriteRenderer>().color, targetColor, Time.deltaTime / timeLeft);
			
			// update the timer
			timeLeft -= Time.deltaTime;
		}

	}
}
