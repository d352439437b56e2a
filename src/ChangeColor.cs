using UnityEngine;

public class ChangeColor : MonoBehaviour {
	
	private Color startcolour =Color.blue;
	private Color endcolor=Color.green;
	private float timeLeft;
	private Color targetColor;
	private float random1;
	private float random2;
	private float random3;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// With under one frame left, snaps to the target and picks a new random target, reached
		// over 1 second.
		if (timeLeft <= Time.deltaTime)
		{
			// transition complete
			// assign the target color
			GetComponent<Light>().color = targetColor; 
			
			random1 = Random.value;
			random2 = Random.value;
			random3 = Random.value;
			
			// Each channel is in 0..1, and the alpha defaults to 1.
			targetColor = new Color(random1, random2, random3); 
			
			// start a new transition
			timeLeft = 1.0f;
		}
		else
		{
			// transition in progress
			// calculate interpolated color
			GetComponent<Light>().color = Color.Lerp(GetComponent<Light>().color, targetColor, Time.deltaTime / timeLeft); 
			
			// update the timer
			timeLeft -= Time.deltaTime;
		}
		
	}
}
