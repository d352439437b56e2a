using UnityEngine;

public class ChangeColor : MonoBehaviour {
	
	private Color startcolour =Color.blue;
	private Color endcolor=Color.green;
	private float timeLeft;
	private Color targetColor;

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
			
			// Each channel is in 0..1, and the alpha defaults to 1.
			targetColor = new Color(Random.value, Random.value, Random.value); 
			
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
