/*
 * Runs a chain of daily challenges: each task counts coins, meters, boosters or freezes in a run
 * against a target. When a task is done it grants keys, hides the task and starts a countdown, and
 * the next task shows when the countdown ends. Task index, round (TaskCount), completion time and
 * the show flag persist in PlayerPrefs, while the counts restart at each Start. Targets grow with
 * each full pass through whatTo.
 */
using UnityEngine;
using System;
public class DailyChallenges_ : MonoBehaviour {
	
	public int startCounter;
	
	public string[] TextWhtToHUD;
	
	/// <summary>
	/// Per task index, x is the target and y the progress shown as y/x.
	/// </summary>
	public Vector2[] valuesToMap;
	
	public GameObject keyToGivePopHUD;
	public GameObject ActualChallengeHUD;
	public GameObject StatusHUD;
	
	public GameObject challegeCompletedHUD;
	
	public GameObject CurrentChallengeStatus;
	public GameObject timeLeftHUDOnPauseParent;
	public UnityEngine.UI.Text timeLeftHUDOnPauseText;
	
	private int CurrentTaskCounter;
	
	public int timeDelayInSec=60;
	
	public enum WHAT_TO{COINS,METER,BOOSTER,FREEZE
	}
	
	/// <summary>
	/// Parallel to TextWhtToHUD and valuesToMap: the entry at CurrentTaskCounter picks which count
	/// is checked.
	/// </summary>
	public WHAT_TO[] whatTo;
	
	private int coins;
	private int boosters;
	private int meters;
	private int freeze;
	
	public static DateTime time1;
	public static DateTime time2;
	private string shldShowDailTask="shldShowDailTask";

    private string TaskCountPref = "TaskCountPref";

    int TaskCount;
	
	// Use this for initialization
	void Start () {
		
		// First launch only: the challenge is shown and the round starts at 1.
		if(PlayerPrefs.GetInt("is_playing_first_time_DailyChallenges0")==0){
			
			PlayerPrefs.SetInt("is_playing_first_time_DailyChallenges0",1);
			PlayerPrefs.SetInt(shldShowDailTask,1);

            TaskCount = 1;

            PlayerPrefs.SetInt(TaskCountPref, TaskCount);
		}

        TaskCount = PlayerPrefs.GetInt(TaskCountPref);

        CurrentTaskCounter=PlayerPrefs.GetInt("CurrentTaskCounter");

        coins = 0;
        boosters = 0;
        meters = 0;
        freeze = 0;

        updateHUDText();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(PlayerPrefs.GetInt(shldShowDailTask)==0){
			updateHUDClock();
		}
		
	}
	
	void updateHUDText()
	{

		// The target scales with the round: startCounter 10 in round 2 gives 20, and the reward
		// reads +2.
		valuesToMap [CurrentTaskCounter].x = startCounter * TaskCount;
		
		keyToGivePopHUD.GetComponent<UnityEngine.UI.Text> ().text = "+" + TaskCount;
		
		if (PlayerPrefs.GetInt (shldShowDailTask) == 1) {
			
			ActualChallengeHUD.GetComponent<UnityEngine.UI.Text>().text = TextWhtToHUD [CurrentTaskCounter];
			StatusHUD.GetComponent<UnityEngine.UI.Text>().text = "" + valuesToMap [CurrentTaskCounter].y + "/" + valuesToMap [CurrentTaskCounter].x;
			CurrentChallengeStatus.SetActive (true);
			timeLeftHUDOnPauseParent.SetActive(false);
		} else {
			CurrentChallengeStatus.SetActive (false);
			timeLeftHUDOnPauseParent.SetActive(true);
		}
	}
	
	void updateCurrentTaskCounter()
	{

		CurrentTaskCounter = CurrentTaskCounter + 1;

        // After the last task the index wraps to 0 and the round rises; with 4 tasks, index 3
        // becomes 0.
        if (CurrentTaskCounter > whatTo.Length - 1)
        {
            TaskCount = TaskCount + 1;
            CurrentTaskCounter = 0;
        }

        PlayerPrefs.SetInt(TaskCountPref, TaskCount);
        PlayerPrefs.SetInt("CurrentTaskCounter",CurrentTaskCounter);
        Debug.Log("CurrentTaskCounter :" + CurrentTaskCounter);
	}
	
	void updateTime()
	{
		
		PlayerPrefs.SetInt("time1Year",System.DateTime.Now.Year);
		
		PlayerPrefs.SetInt("time1Month",System.DateTime.Now.Month);
		
		PlayerPrefs.SetInt("time1Day",System.DateTime.Now.Day);
		
		PlayerPrefs.SetInt("time1Hour",System.DateTime.Now.Hour);
		
		PlayerPrefs.SetInt("time1Minute",System.DateTime.Now.Minute);
		
		PlayerPrefs.SetInt("time1Second",System.DateTime.Now.Second);
		
		PlayerPrefs.SetInt(shldShowDailTask,0);
		
		// The popup grants keys before the counter advances, so the reward uses the round of the
		// task just finished.
		showTaskCompletedHUDPopUp();
		
		
		updateCurrentTaskCounter();
	}
	
	/// <summary>
	/// Runs every frame while the task is hidden. It reads the time that updateTime saves just
	/// before setting the flag to 0.
	/// </summary>
	void updateHUDClock()
	{
		time1 =     new DateTime(PlayerPrefs.GetInt ("time1Year"),
		             PlayerPrefs.GetInt ("time1Month"),
		             PlayerPrefs.GetInt ("time1Day"),
		             PlayerPrefs.GetInt ("time1Hour"),
		             PlayerPrefs.GetInt ("time1Minute"),
		             PlayerPrefs.GetInt ("time1Second")
		             );
		
		time2 =   new DateTime(DateTime.Now.Year,
		                       DateTime.Now.Month,
		                       DateTime.Now.Day,
		                       DateTime.Now.Hour,
		                       DateTime.Now.Minute,
		                       DateTime.Now.Second
		                       );

        // Compares only time of day, with the delay added to the saved time. A save at 10:00:00
        // with delay 60 gives 36060, and 10:00:30 gives 36030. That leaves 30 s, which shows as
        // 0hr 0min, so the task reopens. A larger year, month or day now than saved also reopens
        // it.
        int time1Secs = (time1.Hour * 60 * 60 + time1.Minute * 60 + time1.Second) + timeDelayInSec;
               
        int time2Secs = time2.Hour * 60 * 60 + time2.Minute * 60 + time2.Second;

        int timeLeft = time1Secs - time2Secs;       
        int hours = timeLeft / 3600;        
        int min = (timeLeft - hours * 60 * 60) / 60;

		timeLeftHUDOnPauseText.text=hours+"hr "+min+"min";
		
		if(((hours<=0 && min<=0) || (time1.Year<time2.Year || time1.Month<time2.Month || time1.Day<time2.Day)))
		{
			PlayerPrefs.SetInt(shldShowDailTask,1);
			
			updateHUDText();
		}
		
	}
	
	void showTaskCompletedHUDPopUp()
	{
		iTween.ScaleTo(challegeCompletedHUD,new Vector3(1,1,1),0.5f);
		
		// Invoke finds the method by name, so renaming closeTaskCompletedHUD stops the popup from
		// closing.
		Invoke("closeTaskCompletedHUD",4.0f);
		
		KeysHandler.Instance.setKeys(TaskCount);	
	}
	
	void closeTaskCompletedHUD()
	{
		iTween.ScaleTo(challegeCompletedHUD,new Vector3(0,0,0),0.5f);
	}

    public void updateCoinsTaken()
    {	
        coins = coins + 1;
        MilestoneTaskHandler.Instance.setCoinsCollected(1);

        update_Challenge_();
    }

    public void updateMetersTravelled(int travelled)
    {
        // Meters are replaced, not added, so callers pass the running total.
        meters = travelled;
        update_Challenge_();
    }

    public void updateBoosterTaken()
    {        
        boosters = boosters + 1;
        MilestoneTaskHandler.Instance.setSpeedBoosterCollected(1);

        update_Challenge_();
    }

    public void updateFreezer()
    {
        freeze = freeze + 1;
        MilestoneTaskHandler.Instance.setTimeFreezeCollected(1);
        update_Challenge_();
    }
	
	/// <summary>
	/// Does nothing while the task is hidden. Otherwise it checks the count for the current task's
	/// type against x. On reaching x, progress is capped at x and updateTime completes the task;
	/// before that, y is the raw count.
	/// </summary>
	public void update_Challenge_()
	{
		if(PlayerPrefs.GetInt(shldShowDailTask)==1){
			
			if(whatTo[CurrentTaskCounter]==WHAT_TO.COINS){
				
				if(coins>=valuesToMap[CurrentTaskCounter].x){
					valuesToMap [CurrentTaskCounter].y = valuesToMap [CurrentTaskCounter].x;
					updateTime();
				}			
				else{
					valuesToMap [CurrentTaskCounter].y = coins;
				}
				
			}else if (whatTo[CurrentTaskCounter]==WHAT_TO.METER) {
				
				
				if(meters>=valuesToMap[CurrentTaskCounter].x){
					valuesToMap [CurrentTaskCounter].y = valuesToMap [CurrentTaskCounter].x;
					updateTime();
				}
				else{
					valuesToMap [CurrentTaskCounter].y = meters;
				}
				
			}else if (whatTo [CurrentTaskCounter] == WHAT_TO.BOOSTER) {
				
				
				if(boosters>=valuesToMap[CurrentTaskCounter].x){
					valuesToMap [CurrentTaskCounter].y = valuesToMap [CurrentTaskCounter].x;
					updateTime();
				}
				else{
					valuesToMap [CurrentTaskCounter].y = boosters;
				}
				
			}else if (whatTo [CurrentTaskCounter] == WHAT_TO.FREEZE) {
				
				
				if(freeze>=valuesToMap[CurrentTaskCounter].x){
					valuesToMap [CurrentTaskCounter].y = valuesToMap [CurrentTaskCounter].x;
					updateTime();
				}
				else{
					valuesToMap [CurrentTaskCounter].y = freeze;
				}
				
			}
			
			// After a completion the flag is 0, so this switches the HUD to the countdown at once.
			updateHUDText();
		}
	}
}
