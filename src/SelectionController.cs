using UnityEngine;
using UnityEngine.UI;

public class SelectionController : MonoBehaviour {
	
	public GameObject Car;		//Car Selection Image
	public GameObject CarHower;	//Car Hover Behind Image
	public GameObject PlayBUtton;	
	public GameObject Lock;		//The lock Image
	public GameObject GameSound;
	public GameObject MenuSound;
	public GameObject Transition;	
	public GameObject scoretag;		

	public Sprite[] Cars;		//Cars List
	public Sprite[] Hower;		// Cars Hover list

	/// <summary>
	/// Index of the car shown, from 0 to NumOfCar - 1. NumOfCar must not exceed the length of Cars
	/// or Hower.
	/// </summary>
	int count;
	int Best;
	public int NumOfCar;
	
	void Start () 
	{			// Initializations

		Best=PlayerPrefs.GetInt("Best");    // Loading of Playe Preferness
		// Every visit to this menu resets the chosen car to the free one until Play is pressed on
		// an unlocked car.
		PlayerPrefs.SetInt("CarSelect",0);  // resetting the Car Selected
		int Musicsound=PlayerPrefs.GetInt("Ismusic");
		// A stored 0 means music is on, and 0 is also the default when the key has never been set.
		if(Musicsound==0){
			GameSound.GetComponent<AudioSource>().Play ();		// Playing the Sound
		}
	}

	void Update () {
		
	}

	public void onRight()   // On Right Button clicked
	{
		int sound=PlayerPrefs.GetInt ("IsSound"); 
		if (sound == 0) {
			MenuSound.GetComponent<AudioSource> ().Play ();         // Playint the Sound
		}
		count++;					// Selected Car Increases
		if (count == NumOfCar) { 	// If Count exceededs the lenghth, This means we selected the last car and want to go 
			count = 0;				// Back to first Car
		}
		Debug.Log (count);

		Car.GetComponent<Image> ().sprite = Cars [count];			// Now the selected Car is Changed
		CarHower.GetComponent<Image> ().sprite = Hower [count];		// Now the Selected Car Hover is Changed

		if (count == 0) {						// If the Car = 0 , This is a free one, So we nee no Lock and score
			scoretag.SetActive (false);
			Lock.SetActive (false);
			PlayBUtton.GetComponent<Text> ().text = "PLAY";  //Text is changed to PLAY
		} else if (Best >= count * 1000) {    // Car has  been already bought 
			Lock.SetActive (false);			  // No Lock
			scoretag.SetActive (false);	      // No Scring 
			PlayBUtton.GetComponent<Text> ().text = "PLAY"; // Button is Changed to Prepare Input
			// Unlocked cars show the first hover image, while locked cars keep their own.
			CarHower.GetComponent<Image>().sprite=Hower[0];  // Unlocked Car gets the first Hover
		} else {						// Car Is Locked Still
			scoretag.SetActive (true);	// Shows Score
			Lock.SetActive (true);		// Shows LOCK 
			PlayBUtton.GetComponent<Text> ().text = "" + count * 1000; // Shows The Money Required to Unlock the Car
		}
	}

	public void onLeft()  // Same Functioning as OnRight
	{
		int sound=PlayerPrefs.GetInt ("IsSound");
		if (sound == 0) {
			MenuSound.GetComponent<AudioSource> ().Play ();
		}
		count--;
		Debug.Log (count);
		// Wrapping happens after the decrement, so the index is never read at -1.
		if (count == -1) {
			count = NumOfCar - 1;
		}
		Car.GetComponent<Image> ().sprite = Cars [count];
		CarHower.GetComponent<Image> ().sprite = Hower [count];
		if (count == 0) {
			scoretag.SetActive (false);
			Lock.SetActive (false);
			PlayBUtton.GetComponent<Text> ().text = "PLAY";
		} else if (Best >= count * 1000) {
			scoretag.SetActive (false);
			Lock.SetActive (false);
			PlayBUtton.GetComponent<Text> ().text = "PLAY";
			CarHower.GetComponent<Image>().sprite=Hower[0];
		}
		else {
			scoretag.SetActive (true);
			Lock.SetActive (true);
			PlayBUtton.GetComponent<Text> ().text = "" + count * 1000 ;
		}
		
	}

	public void OnPlay()  // PLAY BUTTON Pressed
	{
		int sound=PlayerPrefs.GetInt ("IsSound");  // Checks if The Sound is On 
		int played=PlayerPrefs.GetInt("GamePlayed");     // Checks if the aPP was previously Played
		
		if (played == 0) {   // App Was not Played before
			played++;
			PlayerPrefs.SetInt("GamePlayed", played);  //New instruction is make
		}
		
		if (sound == 0) {  // Sound is ON
			MenuSound.GetComponent<AudioSource>().Play ();  // Plays Sound
		}
		
		// Plays only when the car is unlocked. Car 0 always passes this test as well, since 0 *
		// 1000 is 0 and a missing "Best" reads as 0.
		if (Best >= count * 1000) {     // If The Car is Bought
			PlayerPrefs.SetInt("CarSelect",count);
			Transition.SetActive (true);     // Enables the Transition
			// A delay of 0 runs on a later frame, so Transition is already active when its
			// Animator is set.
			Invoke("fadeIn",0);              // Invokes the fade
		} else if (count == 0) {     // If he Count is 0, It is available, so he Transition
			PlayerPrefs.SetInt("CarSelect",count);
			Transition.SetActive (true);
			Invoke("fadeIn",0);
		}
		
	}
	
	public void onBack()   // on Back Button Pressed
	{
		Transition.SetActive (true);
		Invoke("fadeInBack",0);                        // Fadeout Effect 
	}
	
	void fadeIn()               // Fade out Effect of Play
	{
		Transition.GetComponent<Animator> ().SetBool ("IsFade", true);  // Enables A Bullenb to "IsFade"
		// The 0.35 s delay lets the fade animation play before the scene changes.
		Invoke("LevelLoad",0.35f);                  // Invokes Leve Load
		
	}
	
	void LevelLoad()              // To Load Level
	{
		Application.LoadLevel("First");  // First is the Name of Level
	}

	void LevelLoadBack()              // To Load Level
	{
		Application.LoadLevel("Menu1");  // Menu1 is the Name of Level
	}
	
	void fadeInBack()
	{
		Transition.GetComponent<Animator> ().SetBool ("IsFade", true);
		Invoke("LevelLoadBack",0.35f);                         
	}

	
}
