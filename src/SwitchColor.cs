using UnityEngine;
using UnityEngine.UI;

public class SwitchColor : MonoBehaviour {
	
	private Color startcolour=Color.blue;
	private Color endcolor=Color.green;
	
	float timeLeft;
	Color targetColor;
	float random1,random2,random3;
	
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (timeLeft <= Time.deltaTime)
		{
			// transition complete
			// assign the target color
			GetComponent<Image>().color= targetColor;
			random1=Random.value;
			random2=Random.value;
			random3=Random.value;
			// start a new transition
			targetColor = new Color(random1,random2,random3);    
			timeLeft = 1.0f;
		}
		else
		{
			// transition in progress
			// calculate interpolated color
			GetComponent<Image>().color = Color.Lerp(GetComponent<Image>().color, targetColor, Time.deltaTime / timeLeft);
			
			// update the timer
			timeLeft -= Time.deltaTime;
		}
		
	}
}
