/*
 * Keeps each of 16 milestone tasks' progress as a float fraction under the PlayerPrefs key "Task_"
 * plus its index. Whether a task's keys were claimed is kept under IS_KEYS_TAKEN plus the index.
 * updateValues zeroes both on the first run, then recomputes each fraction from
 * MilestoneTaskHandler counters and flags, capping it at 1 once a goal is met. The scene
 * controller calls updateValues before reading fractions through checkProgress, so the values it
 * draws are current.
 */
using UnityEngine;

public class MilestoneTask : MonoBehaviour {
	/// <summary>
	/// Bounds the reset and refresh loops to indices 0 through 15.
	/// </summary>
	private int taskCount = 16;
	/// <summary>
	/// A missing key reads as 0, since PlayerPrefs.GetInt returns 0 when no entry exists, and that
	/// 0 is what marks the first run.
	/// </summary>
	private string MILESTONE_TASK_FIRST_TIME = "MILESTONE_TASK_FIRST_TIME";
	private string IS_KEYS_TAKEN = "IS_KEYS_TAKEN";
	// Use this for initialization
	void Start () {
	
	}

	public void updateValues()
	{
		if (PlayerPrefs.GetInt (MILESTONE_TASK_FIRST_TIME) == 0) {
			PlayerPrefs.SetInt (MILESTONE_TASK_FIRST_TIME, 1);
			for(int i = 0; i < taskCount; i++)
			{
				setStatus(i, 0);
				// Concatenation forms one key per task, such as IS_KEYS_TAKEN3 for index 3.
				PlayerPrefs.SetInt(IS_KEYS_TAKEN + i, 0);
			}
		}
		for(int i = 0; i < taskCount; i++)
		{
			updateTask(i);
		}		
	}

	public void setKeysTakenStatus(int task)
	{
		PlayerPrefs.SetInt (IS_KEYS_TAKEN + task, 1);
	}
	
	public bool getKeysTakenStatus(int task)
	{
		// Any nonzero stored value counts as taken, and a missing key reads 0, giving false.
		if (PlayerPrefs.GetInt (IS_KEYS_TAKEN + task) == 0) {
			return false;
		}
		return true;
	}	

	float getTaskStatus(int task)
	{
		return PlayerPrefs.GetFloat ("Task_" + task);
	}
	
	void setStatus(int task, float TaskStatus)
	{
		PlayerPrefs.SetFloat ("Task_" + task, TaskStatus);
	}
	
	public float checkProgress(int task)
	{
			// Indices 0 to 15 return the stored fraction; any other index, including a negative
			// one, reports 1, as if complete.
			switch (task) {
			case 0:
				return getTaskStatus (0);				
			case 1:
				return getTaskStatus (1);				
			case 2:
				return getTaskStatus (2);				
			case 3:
				return getTaskStatus (3);				
			case 4:
				return getTaskStatus (4);				
			case 5:
				return getTaskStatus (5);				
			case 6:
				return getTaskStatus (6);				
			case 7:
				return getTaskStatus (7);				
			case 8:
				return getTaskStatus (8);				
			case 9:
				return getTaskStatus (9);				
			case 10:
				return getTaskStatus (10);				
			case 11:
				return getTaskStatus (11);				
			case 12:
				return getTaskStatus (12);				
			case 13:
				return getTaskStatus (13);				
			case 14:
				return getTaskStatus (14);				
			case 15:
				return getTaskStatus (15);				
			default:
				return 1;				
		}
	}

	void updateTask(int task)
	{
		// Tasks 1 and 10 have no update, so their fraction stays at whatever is stored, which is 0
		// after the first-run reset.
		switch (task) {
		case 0:
			Task_0(0);
			break;
		case 1:
			break;
		case 2:
			Task_2(2);
			break;
		case 3:
			Task_3(3);
			break;
		case 4:
			Task_4(4);
			break;
		case 5:
			Task_5(5);
			break;
		case 6:
			Task_6(6);
			break;
		case 7:
			Task_7(7);
			break;
		case 8:
			Task_8(8);
			break;
		case 9:
			Task_9(9);
			break;
		case 10:
			break;
		case 11:
			Task_11(11);
			break;
		case 12:
			Task_12(12);
			break;
		case 13:
			Task_13(13);
			break;
		case 14:
			Task_14(14);
			break;
		case 15:
			Task_15(15);
			break;
		default:
			break;
		}
	}

	void Task_0(int task)
	{
			// Task 0 is written as complete on every refresh.
			PlayerPrefs.SetFloat ("Task_" + task,1);		
	}
	void Task_2(int task)
	{
		int boosters = MilestoneTaskHandler.Instance.getSpeedBoosterCollected ();
		Debug.Log ("speed boosters :" + boosters);
		if (boosters >= 5000) {
			PlayerPrefs.SetFloat ("Task_" + task,1);		
		} else {
			// 0.0002 is 1/5000, so 2500 boosters give 0.5 and the fraction reaches 1 exactly at
			// the cap.
			PlayerPrefs.SetFloat ("Task_"+task, 0.0002f * boosters);
		}
	}
	void Task_3(int task)
	{
		// Stores the flag value, 0 or 1, directly, so tasks 3, 4 and 5 are all-or-nothing.
		PlayerPrefs.SetFloat ("Task_"+task, MilestoneTaskHandler.Instance.getTweeter ());
	}

	void Task_4(int task)
	{
		PlayerPrefs.SetFloat ("Task_"+task, MilestoneTaskHandler.Instance.getEverplayShare ());
	}

	void Task_5(int task)
	{
		PlayerPrefs.SetFloat ("Task_"+task, MilestoneTaskHandler.Instance.getRateGame ());
	}

	void Task_6(int task)
	{
		int days = MilestoneTaskHandler.Instance.getNumberOfDaysPlayed_10 ();
		// More than 9 days means 10, the highest the streak counter reaches; 7 days give 0.7.
		if (days > 9) {
			PlayerPrefs.SetFloat ("Task_" + task, 1);		
		} else {
			PlayerPrefs.SetFloat ("Task_"+task, 0.1f * days);
		}
	}

	void Task_7(int task)
	{
		int coins = MilestoneTaskHandler.Instance.getCoinsCollected ();
		Debug.Log ("stars :" + coins);
		if (coins >= 10000) {
			PlayerPrefs.SetFloat ("Task_" + task,1);		
		} else {
			// 0.0001 is 1/10000, so 3500 stars give 0.35.
			PlayerPrefs.SetFloat ("Task_"+task, 0.0001f * coins);
		}
	}

	void Task_8(int task)
	{
		int travel = MilestoneTaskHandler.Instance.getDistanceTravelled ();
		Debug.Log ("travel :" + travel);
		if (travel >= 10000) {
			PlayerPrefs.SetFloat ("Task_" + task,1);		
		} else {
			PlayerPrefs.SetFloat ("Task_"+task, 0.0001f * travel);
		}
	}

	void Task_9(int task)
	{
		int days = MilestoneTaskHandler.Instance.getNumberOfDaysPlayed_5 ();
		// The 5-day streak caps at 5; 3 days give 0.6.
		if (days > 4) {
			PlayerPrefs.SetFloat ("Task_" + task, 1);		
		} else {
			PlayerPrefs.SetFloat ("Task_"+task, 0.2f * days);
		}
	}


	void Task_11(int task)
	{
		int freezes = MilestoneTaskHandler.Instance.getTimeFreezeCollected ();
		Debug.Log ("freezers :" + freezes);
		if (freezes >= 5000) {
			PlayerPrefs.SetFloat ("Task_" + task,1);		
		} else {
			PlayerPrefs.SetFloat ("Task_"+task, 0.0002f * freezes);
		}
	}

	void Task_12(int task)
	{
		int timesPlayed = MilestoneTaskHandler.Instance.getNumbersOfTimesPlayed ();
		Debug.Log ("Times Played :" + timesPlayed);
		if (timesPlayed >= 500) {
			PlayerPrefs.SetFloat ("Task_" + task,1);		
		} else {
			// 0.002 is 1/500, so 125 plays give 0.25.
			PlayerPrefs.SetFloat ("Task_"+task, 0.002f * timesPlayed);
		}
	}

	void Task_13(int task)
	{
		int refills = MilestoneTaskHandler.Instance.getNumberOfRefilled ();
		if (refills >= 10) {
			PlayerPrefs.SetFloat ("Task_" + task, 1);		
		} else {
			PlayerPrefs.SetFloat ("Task_"+task, 0.1f * refills);
		}
	}

	void Task_14(int task)
	{
		int travel = MilestoneTaskHandler.Instance.getDistanceTravelled ();
		if (travel >= 100000) {
			PlayerPrefs.SetFloat ("Task_" + task, 1);		
		} else {
			// Uses the same distance counter as Task_8: 10000 completes task 8 but gives only 0.1
			// here.
			PlayerPrefs.SetFloat ("Task_"+task, 0.00001f * travel);
		}
	}

	void Task_15(int task)
	{
		int refills = MilestoneTaskHandler.Instance.getNumberOfRefilled ();
		if (refills >= 20) {
			PlayerPrefs.SetFloat ("Task_" + task, 1);		
		} else {
			// 0.05 is 1/20, so 12 refills give 0.6 while task 13 is already complete.
			PlayerPrefs.SetFloat ("Task_"+task, 0.05f * refills);
		}
	}
}
