/*
 * Runs the car selection screen: a click picks a car panel through an Animator, and play saves the
 * chosen car and loads the Game scene. Locked cars are bought from PathDynamic.TotalScore, and the
 * new total is written to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;


public class Car_Selection : MonoBehaviour {

	public GameObject obj_panel;

	int carNo;
	
	public int int_SelectedItem;

	bool isFacebookLocked;

	public GameObject[] Cars_Currency_Lock;

	public GameObject Car_Invite_Lock,ScoreText_Car2,ScoreText_Car3,ScoreText_Car4,Magic_Poof;

	bool[] isCurrencyLocked=new bool[3];

	// Use this for initialization
	void Start () {

		for (int i=0; i<Cars_Currency_Lock.Length; i++) {
			isCurrencyLocked [i] = PlayerPrefs.GetInt("isCurrencyLocked"+i)==1;
			// Each entry ends up true here, so every lock object is shown on start.
			isCurrencyLocked[i]=true;
			Cars_Currency_Lock [i].SetActive (isCurrencyLocked[i]);
			
		}
	}
	
	// Update is called once per frame
	void Update () {

		// Refreshed every frame so the wallet labels follow any change to the total.
		ScoreText_Car2.GetComponent<UnityEngine.UI.Text>().text="Wallet : $ "+PathDynamic.TotalScore;
		ScoreText_Car3.GetComponent<UnityEngine.UI.Text>().text="Wallet : $ "+PathDynamic.TotalScore;
		ScoreText_Car4.GetComponent<UnityEngine.UI.Text>().text="Wallet : $ "+PathDynamic.TotalScore;


	}


	
	//BUTTON EVENTS

	public void btn_Car_Clicked(int No)
	{
		carNo=No;
		// The click sound plays only when volume is 1 and needs an object tagged audio_Button.
		if(MenuSystem.int_Volume==1)
			GameObject.FindGameObjectWithTag("audio_Button").GetComponent<AudioSource>().Play ();
		
		if_Any_Checker ();
	}

	public void if_Any_Checker()
	{
		// The Animator parameter is written only when it differs from the chosen number.
		if (obj_panel.GetComponent<Animator> ().GetInteger ("selectCar") == carNo) {
		} else {
			obj_panel.GetComponent<Animator> ().SetInteger ("selectCar", carNo);
		}
	}
	
	public void btn_Back_Clicked()
	{
		if(MenuSystem.int_Volume==1)
			GameObject.FindGameObjectWithTag("audio_Button").GetComponent<AudioSource>().Play ();
		
		Application.LoadLevel ("Menu");
	}
	
	
	public void btn_Play(int No)
	{
		int_SelectedItem = No;
		
		if(MenuSystem.int_Volume==1)
			GameObject.FindGameObjectWithTag("audio_Button").GetComponent<AudioSource>().Play ();
		
		btn_Play_Inum ();
	}
	
	void btn_Play_Inum()
	{
		PlayerPrefs.SetInt ("CarSelect", int_SelectedItem);
		popup_OutOfMoves.increase_Count ();
		Application.LoadLevel ("Game");
	}
	
	
	/// <summary>
	/// Car 0 always plays. A locked car costs No*20000, so car 2 costs 40000. If the wallet covers
	/// it, the price is taken and saved, the lock is hidden and Magic_Poof is shown, but play waits
	/// for another call. Without enough money nothing happens, and an unlocked car plays at once.
	/// </summary>
	public void isAvialable(int No)
	{
		if(No==0)
		{
			btn_Play(No);
		}
        else if(isCurrencyLocked[No-1])
		{
			int _index=No-1;
			
			if(PathDynamic.TotalScore>=((_index+1)*20000))
			{
				PathDynamic.TotalScore-=((_index+1)*20000);
				PlayerPrefs.SetInt("TotalScore",PathDynamic.TotalScore);
				
				isCurrencyLocked[_index]=false;
				PlayerPrefs.SetInt("isCurrencyLocked"+_index,1);
				Cars_Currency_Lock[_index].SetActive(isCurrencyLocked[_index]);
				
				Magic_Poof.SetActive(true);
			}
		}else{ 
            btn_Play(No);
		}
	}

}
