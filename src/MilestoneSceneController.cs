/*
 * Drives the milestone screen. On start it has MilestoneTask recompute each task's stored
 * progress, then copies each fraction into the z of milestoneTarget, where y holds the key reward.
 * Labels and fill bars then animate up from zero. Tapping a task either claims its keys once its
 * progress has reached 1, or toggles a scaled pop-up that shows the reward. The social buttons
 * record their action through MilestoneTaskHandler and rerun the whole refresh, so the bars and
 * texts pick up the new flags. milestoneTarget, Key and keyText are indexed in step with
 * milestoneXP, so each must be at least as long as it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MilestoneSceneController : MonoBehaviour {
	/// <summary>
	/// When set in the inspector, Start wipes every PlayerPrefs entry, which also clears the
	/// first-time flag so MilestoneTask zeroes all tasks again.
	/// </summary>
	public bool delPref;
	public GameObject KeysHUDParent; 
	public GameObject ScoreHUD;
	public GameObject KeysHUDText;
	public GameObject popUp;
	public GameObject XP_HUD;
	public Text popUpKeys;
	public Text keysHUD;
	public Text scoreHUD;
	/// <summary>
	/// For each task, y is the key reward that is shown and granted, and z receives the progress
	/// fraction, capped at 1, on every refresh.
	/// </summary>
	public Vector3[] milestoneTarget;
	public GameObject[] milestoneXP;
	public GameObject[] keyText;
	public GameObject []Key;
	public GameObject collect5kBoost,collect10kStars,collect5kfreeze,welcm5Th,welcm10Th,Play100Time,Refule10Time,Refule20Time,Travel1000k,Travel10k;
	 /// <summary>
	 /// Tracks whether the pop-up was last scaled up, so a second tap on an unfinished task closes
	 /// it instead of reopening it.
	 /// </summary>
	 bool isPopUpOpen = false;
	GameObject myObj;
	/// <summary>
	/// Length in seconds of every count-up and bar-fill animation.
	/// </summary>
	private float duration = 1.5f; 
	void Start () {
		if(delPref)
		{
			PlayerPrefs.DeleteAll();
		}
		updateTextValues ();
		myObj = GameObject.FindGameObjectWithTag ("Google");		
	}

	void updateTextValues()
	{
		// Must run before progress is read, because it initializes the stored values on the first
		// run and rewrites each task's fraction from the current counters.
		this.GetComponent<MilestoneTask>().updateValues ();		
		float totalProgress = 0;
		for (int i = 0; i < milestoneXP.Length; i++) {
			milestoneTarget[i].z = this.GetComponent<MilestoneTask>().checkProgress(i);
			// A finished task starts its key's animation, and the cap keeps both the per-task bar
			// and the summed total within range.
			if(milestoneTarget[i].z >= 1)
			{
				milestoneTarget[i].z = 1;
				Key[i].GetComponent<Animator>().enabled = true;
			}			
			// Keys already claimed stay hidden even though the task remains complete.
			if(this.GetComponent<MilestoneTask>().getKeysTakenStatus(i))
			{
				Key[i].SetActive(false);
			}
			totalProgress += milestoneTarget[i].z ;
		}		
		setKeys ();		
		setScore ();
		// The score, key count and bars all restart from zero, so every refresh replays the
		// count-up.
		StartCoroutine(this.changeIntVal(PlayerPrefs.GetInt("TotalScore"), ScoreHUD, "$ "));
		StartCoroutine(this.changeIntVal(KeysHandler.Instance.getKeys(), KeysHUDText, ""));
		// 0.0625 is one sixteenth: with 16 tasks each at 1 the total is 16 and the overall bar
		// fills to 1.0, while 8 complete tasks give 0.5.
		StartCoroutine(this.changeProgressBar(totalProgress*0.0625f,XP_HUD));
		for (int i = 0; i < milestoneXP.Length; i++) {
			
			StartCoroutine(this.changeIntVal((int)milestoneTarget[i].y, keyText[i], ""));
			StartCoroutine(this.changeProgressBar(milestoneTarget[i].z, milestoneXP[i]));
		}			
		// These texts show how much of each goal is left, computed straight from the raw counters
		// rather than from the stored fractions.
		updateCollect10kStars ();
		updateCollect5kBoost ();
		updateCollect5kfreeze ();
		updatePlay100Time ();
		updateTravel1000k ();
		updateWelcm10Th ();
		updateWelcm5Th ();
		updateTravel10k ();
		updateRefule10Time ();
		updateRefule20Time ();
	}
	
	void Update () {
		// Any left click closes the pop-up, except when the selected UI object carries a Text or
		// Image and the event system's tag is not "keys".
		if(Input.GetMouseButtonDown(0))
		{
			if(EventSystem.current.currentSelectedGameObject != null)
			{
				if(EventSystem.current.currentSelectedGameObject.GetComponent<Text>() != null || EventSystem.current.currentSelectedGameObject.GetComponent<Image>() != null)
				{
					if(EventSystem.current.tag == "keys")
					{
						close_pop_up();
					}				
				}
				else
				{
					close_pop_up();
				}
			}
			else
			{
				close_pop_up();
			}				
		}
	}
	
	void shakeKeys()
	{
		// Accumulates frame time and wraps timer back to zero once it passes two seconds.
		timer += Time.deltaTime;
		if(timer > 2.0f)
		{
			timer = 0.0f;
		}
	}
	float timer = 0.0f;
	public void open_Pop_Up(int task)
	{
		if(MenuSystem.int_Volume == 1){
			GameObject.FindGameObjectWithTag ("audio_Button").GetComponent <AudioSource>().Play();
		}
		// A finished task hands its y reward to KeysHandler, records the claim so later refreshes
		// keep the key hidden, and plays the key HUD trigger.
		if(milestoneTarget[task].z >=1)
		{
			KeysHandler.Instance.setKeys ((int)milestoneTarget[task].y);
			// The key label animates from zero up to the count read back after the reward is
			// applied.
			StartCoroutine(this.changeIntVal(KeysHandler.Instance.getKeys(), KeysHUDText, ""));
			this.GetComponent<MilestoneTask>().setKeysTakenStatus(task);
			KeysHUDParent.GetComponent<Animator>().SetTrigger("update_key");
			Key[task].SetActive (false);
		}
		else if(isPopUpOpen)
		{
			close_pop_up();
		}
		else
		{
			// Stored so open_Pop_up_ knows which task's reward to print.
			popUpTask = task;
			open_Pop_up_();
		}
	}
	int popUpTask;
	void open_Pop_up_()
	{
		isPopUpOpen = true;
		popUpKeys.text = "" + (int)milestoneTarget[popUpTask].y;
		// iTween grows the pop-up to full size over half a second; close_pop_up shrinks it back to
		// zero the same way.
		iTween.ScaleTo (popUp, new Vector3(1,1,1),0.5f);
	}
	
	void close_pop_up()
	{
		iTween.ScaleTo (popUp, new Vector3(0,0,0),0.5f);
		isPopUpOpen = false;
	}
	
	public void open_menu_screen()
	{	if(MenuSystem.int_Volume == 1){
			GameObject.FindGameObjectWithTag ("audio_Button").GetComponent <AudioSource>().Play();
		}
		Application.LoadLevel ("Menu");
	}
	
	public void startGame ()
	{	if(MenuSystem.int_Volume == 1){
			GameObject.FindGameObjectWithTag ("audio_Button").GetComponent <AudioSource>().Play();
		}
		Application.LoadLevel("Selection");
	}
	
	void setKeys()
	{
		keysHUD.text = "" + KeysHandler.Instance.getKeys ();
	}
	
	void setScore()
	{
		scoreHUD.text = "" +  PlayerPrefs.GetInt ("TotalScore");
	}
	
	
	public void rateGame()
	{	if(MenuSystem.int_Volume == 1){
			GameObject.FindGameObjectWithTag ("audio_Button").GetComponent <AudioSource>().Play();
		}
		// The rate flag is written before the refresh, so task 5 already reads 1 in this same
		// pass.
		MilestoneTaskHandler.Instance.setRateGame ();
		updateTextValues ();
	}
	
	/// <summary>
	/// Only refreshes, picking up whatever share flag MilestoneTaskHandler.setEverPlayshare last
	/// wrote.
	/// </summary>
	public void shareEverPlay()
	{
		updateTextValues ();
	}
	
	public void inviteFBFriends()
	{
		if(MenuSystem.int_Volume == 1){
			GameObject.FindGameObjectWithTag ("audio_Button").GetComponent <AudioSource>().Play();
		}
		updateTextValues ();
	}
	
	public void tweetGame()
	{
		if(MenuSystem.int_Volume == 1){
			GameObject.FindGameObjectWithTag ("audio_Button").GetComponent <AudioSource>().Play();
		}
		// The tweet flag is written first, so task 3 shows as complete in the refresh that
		// follows.
		MilestoneTaskHandler.Instance.setTweeter ();
		updateTextValues ();
	}
	public void shareFBFriends()
	{
		if(MenuSystem.int_Volume == 1){
			GameObject.FindGameObjectWithTag ("audio_Button").GetComponent <AudioSource>().Play();
		}
		updateTextValues ();
	}
	
	/// <summary>
	/// Counts a Text label up from 0 to target across duration, one step per frame; for example,
	/// target 300 shows 150 at 0.75 s. The loop ends before progress reaches 1, so the final line
	/// writes the exact target.
	/// </summary>
	IEnumerator changeIntVal(int target, GameObject label, string prefix)
	{
		int start = 0;	
		
		for (float timer = 0; timer < duration; timer += Time.deltaTime) {
			float progress = timer / duration;	
			label.GetComponent<Text>().text = prefix + (int)Mathf.Lerp(start, target, progress);		
			yield return null;
		}
		label.GetComponent<Text>().text = prefix + target;
	}
	
	/// <summary>
	/// Fills an Image from 0 to target with the same per-frame timing, then sets the exact target
	/// once the time is up.
	/// </summary>
	IEnumerator changeProgressBar(float target, GameObject bar)
	{
		int start = 0;		
		
		for (float timer = 0; timer < duration; timer += Time.deltaTime) {
			float progress = timer / duration;			
			bar.GetComponent<Image>().fillAmount =  Mathf.Lerp(start, target, progress);			
			yield return null;
		}
		
		bar.GetComponent<Image>().fillAmount = target;
	}
	
	
	void updateCollect5kBoost()
	{
		// The goal minus the collected count: 1200 collected leaves 3800 in the message, and 5000
		// or more shows Done...! instead.
		int remaining = 5000 -MilestoneTaskHandler.Instance.getSpeedBoosterCollected ();
		if (remaining <= 0)
		{
			remaining = 0;
			collect5kBoost.GetComponent<Text>().text = "Done...!";					
		}
		else
		{
			collect5kBoost.GetComponent<Text>().text = "收集"+remaining+"个加速器";
		}
	}
	void updateCollect10kStars()
	{
		int remaining = 10000 - MilestoneTaskHandler.Instance.getCoinsCollected();
		if (remaining <= 0) {
			remaining = 0;
			collect10kStars.GetComponent<Text>().text = "Done...!";					
		} else {
			collect10kStars.GetComponent<Text>().text = "收集"+remaining+"个星星";
		}
	}
	void updateCollect5kfreeze()
	{
		int remaining = 5000 -MilestoneTaskHandler.Instance.getTimeFreezeCollected ();
		if (remaining <= 0)
		{
			remaining = 0;
			collect5kfreeze.GetComponent<Text>().text = "Done...!";					
		}
		else
		{
			collect5kfreeze.GetComponent<Text>().text = "收集"+remaining+"个冰柜";
		}
	}	
	void updateWelcm5Th()
	{
		int remaining = 5 -MilestoneTaskHandler.Instance.getNumberOfDaysPlayed_5 ();
		if (remaining <= 0)
		{
			remaining = 0;
			welcm5Th.GetComponent<Text>().text = "Done...!";					
		}
		else
		{
			welcm5Th.GetComponent<Text>().text = "玩"+remaining+"天";
		}	
	}
	void updateWelcm10Th()
	{
		// A streak of 7 days leaves 3; the streak counter stops at 10, so the text stays Done...!
		// after that.
		int remaining = 10 -MilestoneTaskHandler.Instance.getNumberOfDaysPlayed_10 ();
		if (remaining <= 0)
		{
			remaining = 0;
			welcm10Th.GetComponent<Text>().text = "Done...!";					
		}
		else
		{
			welcm10Th.GetComponent<Text>().text = "第"+remaining+"天";
		}
	}
	void updatePlay100Time()
	{
		// The goal here is 500 plays: 120 plays leave 380 in the message.
		int remaining = 500 - MilestoneTaskHandler.Instance.getNumbersOfTimesPlayed ();
		if (remaining <= 0) {
			remaining = 0;
			Play100Time.GetComponent<Text>().text = "Done...!";					
		} else {
			Play100Time.GetComponent<Text>().text = "玩"+remaining+"次";
		}
	}
	void updateRefule10Time()
	{
		int remaining = 10 - MilestoneTaskHandler.Instance.getNumberOfRefilled ();
		if (remaining <= 0) {
			remaining = 0;
			Refule10Time.GetComponent<Text>().text = "Done...!";					
		} else {
			Refule10Time.GetComponent<Text>().text = "Refuel "+ remaining + " Times";
		}
	}
	
	void updateRefule20Time()
	{
		// Shares the refill counter with updateRefule10Time, so 15 refills show Done...! there and
		// 5 remaining here.
		int remaining = 20 - MilestoneTaskHandler.Instance.getNumberOfRefilled ();
		if (remaining <= 0) {
			remaining = 0;
			Refule20Time.GetComponent<Text>().text = "Done...!";					
		} else {
			Refule20Time.GetComponent<Text>().text = "Refuel "+ remaining + " Times";
		}
	}
	void updateTravel1000k()
	{
		int remaining = 100000 - MilestoneTaskHandler.Instance.getDistanceTravelled ();
		if (remaining <= 0) {
			remaining = 0;
			Travel1000k.GetComponent<Text>().text = "Done...!";					
		} else {
			Travel1000k.GetComponent<Text>().text = "行走" + remaining + "m";
		}
	}
	void updateTravel10k()
	{
		// Shares the distance counter with updateTravel1000k: 40000 travelled shows Done...! here
		// and 60000 remaining there.
		int remaining = 10000 - MilestoneTaskHandler.Instance.getDistanceTravelled ();
		if (remaining <= 0) {
			remaining = 0;
			Travel10k.GetComponent<Text>().text = "Done...!";					
		} else {
			Travel10k.GetComponent<Text>().text = "行走" + remaining + "m";
		}
	}

}
