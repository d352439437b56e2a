/*
 * Runs one play session on the player object, sharing speed and game state through static fields
 * of Plyer_Control and BgScroller. Start increments the saved game count, loads totals and best
 * score, and sets the game on. Update shows distance, fills the power timer while a slow or boost
 * pickup is active, and restores the saved speed when the fill is full. Trigger handlers score
 * gifts, apply pickups, steer corners while boosted and run the help prompts. A Border hit ends
 * the run, with flag making sure totals, distance and the game-over canvas are handled once.
 */
using UnityEngine;
using UnityEngine.UI;

public class PathDynamic : MonoBehaviour {

	public GameObject popup_OutOfMemory;
	public GameObject Collide_Partical;
	public GameObject gameOver;
	public GameObject CurrentScore;
	public GameObject BestScore;
	public GameObject MenuSound;
	public GameObject collisionsound;
	public GameObject timer;
	public GameObject FillImage;
	public GameObject PowerCorner1, PowerCorner2;
	public GameObject PlusFive;
	public GameObject TapToTurn;
	public GameObject Awesome;
	public GameObject Gotit;
	public GameObject GiftParticle;
	public GameObject Thumb;
	public GameObject pause;
	private int Best;
	/// <summary>
	/// Counts CornerHelp triggers entered: the first two pause the run with a prompt, and 5 shows
	/// Awesome on leaving.
	/// </summary>
	public int count ;
	/// <summary>
	/// Time.time recorded when leaving the help trigger at count 2; Update measures against it.
	/// </summary>
	public static float time;
	/// <summary>
	/// Turn speed saved before a Slow or PowerRed pickup, restored when the fill completes.
	/// </summary>
	public static float tempspeed;
	public static int TotalScore;
	public static bool ispowerBolt;
	public static bool ispower = false;
	private int CarUnlockCount = 1;
	public GameObject dailyChallenge;

	private bool isHeadStartOn;
	public static int headStartDistance;
	private float tempD_travelled;
	/// <summary>
	/// Stays true until enableGameOverCanvas first runs, which keeps the end-of-run saves to one.
	/// </summary>
	private bool flag = true;
	
	// Use this for initialization
	void  Start ()
	{
		int Game_count = PlayerPrefs.GetInt("GameCount");
		TotalScore = PlayerPrefs.GetInt("TotalScore");
		Game_count += 1;
		PlayerPrefs.SetInt("GameCount",Game_count);
	
		time = 0;
		Time.timeScale=0;
		Best = PlayerPrefs.GetInt("Best");
		headStart();
		Plyer_Control.IsGameon =true;
		Plyer_Control.IsbuttonTouch = false;
	}

	private void headStart()
	{
	}
	
	// Update is called once per frame
	void  Update ()
	{
		if(Plyer_Control.IsGameon)
		{
			// Distance is elapsed scaled seconds, truncated for display, e.g. 3.7 s shows "3m".
			tempD_travelled += Time.deltaTime;
			int actual_travelled = (int)tempD_travelled;
			GetComponent<Plyer_Control>().distance.GetComponent<Text>().text = string.Empty+actual_travelled+"m";
			dailyChallenge.GetComponent<DailyChallenges_>().updateMetersTravelled(actual_travelled);
		}
		
		if(ispower || ispowerBolt)
		{
			// Fill grows by 0.1 per second of scaled time, so a pickup lasts about 10 seconds.
			FillImage.GetComponent<Image>().fillAmount += Time.deltaTime * 0.1f;
		}
		if(FillImage.GetComponent<Image>().fillAmount >= 1)
		{
			timer.SetActive(false);
			
			// Restores the turn and background speed that was saved when the pickup was taken.
			Plyer_Control.turnSpeed = tempspeed;
			BgScroller.bgsped = tempspeed;
			
			// Clears the saved speed, sets timeScale to 1 and ends both pickup states.
			tempspeed = 0;
			Time.timeScale=1;
			FillImage.GetComponent<Image>().fillAmount = 0;
			ispower = false;
			ispowerBolt = false;
			GetComponent<Path_Maker>().power = false;
		}
		
		// More than 10 help corners and more than 10 seconds since time freeze motion and show
		// Gotit.
		if(Time.time - time > 10 && count > 10)
		{
			Gotit.SetActive(true);
			Plyer_Control.turnSpeed = 0;
			BgScroller.bgsped = 0;
		}
		CurrentScore.GetComponent<Text>().text = string.Empty+gameObject.GetComponent<Plyer_Control>().ScoreCount;
		
	}

	
	void OnTriggerExit2D(Collider2D other)
	{
		if(other.tag == "VerticalCollider1")
		{
			gameObject.GetComponent<Path_Maker>().CreatePath(2);
		}
		
		if (other.tag == "CornerHelp1" || other.tag == "CornerHelp2" )
		{
			// Enter has already incremented count, so these checks see the value after the current
			// help corner.
			if(count == 5)
			{
				Awesome.SetActive(true);
			}
			if(count == 2)
				time = Time.time;
		}
		
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		
		if(other.tag == "Gift")
		{				
			GiftParticle.SetActive(false);
			GiftParticle.SetActive(true);	
			
			GetComponent<Plyer_Control>().ScoreCount += 5; 
			// The +5 marker spawns at the gift's local position before the gift is destroyed.
			GameObject plusFive = Instantiate(PlusFive);
			plusFive.transform.localPosition = other.gameObject.transform.localPosition;
			
			dailyChallenge.GetComponent<DailyChallenges_>().updateCoinsTaken();
			Destroy(other.gameObject);
			
		}else if(other.tag == "Slow")
		{
			Destroy(other.gameObject);
			// Saves the current speed so that Update can restore it.
			tempspeed = Plyer_Control.turnSpeed;
			Plyer_Control.turnSpeed/=2;
			// Slow halves turn speed and sets background speed to a quarter of the old turn speed,
			// e.g. 4 gives turn 2 and background 1.
			BgScroller.bgsped = 	Plyer_Control.turnSpeed/2;
			timer.SetActive(true);
			
			dailyChallenge.GetComponent<DailyChallenges_>().updateFreezer();
			
			ispower = true;
		}else if(other.tag == "PowerRed")
		{
			Destroy(other.gameObject);
			tempspeed = Plyer_Control.turnSpeed;
			timer.SetActive(true);
			ispowerBolt = true;
			// Boost makes turn speed 1.5 times and background 2.25 times the old speed, e.g. 4
			// gives 6 and 9.
			Plyer_Control.turnSpeed *= 1.5f;
			BgScroller.bgsped = Plyer_Control.turnSpeed * 1.5f;
			dailyChallenge.GetComponent<DailyChallenges_>().updateBoosterTaken();
			
		}else if(other.tag == "Corner1" && ispowerBolt)
		{
			// While boosted, corners set direction flags and score 1.
			Plyer_Control.TriggerRight = true;
			Plyer_Control.TriggerUp = false;
			GetComponent<Plyer_Control>().ScoreCount +=1;
			
		}else if(other.tag == "Corner2" && ispowerBolt)
		{
			
			Plyer_Control.TriggerRight= false;
			Plyer_Control.TriggerUp = true;
			GetComponent<Plyer_Control>().ScoreCount +=1;
			
		}else if(other.tag == "CornerHelp2" || other.tag == "CornerHelp1")
		{			
			// The first two help corners stop motion and show the prompt, placed at (-50,-100) for
			// CornerHelp1 and (50,100) for CornerHelp2.
			if(count < 2)
			{
				GetComponent<Light>().enabled = false;
				Thumb.SetActive(true);
				Plyer_Control.turnSpeed = 0;
				BgScroller.bgsped = 0;					
				TapToTurn.SetActive(true);
				Awesome.SetActive(false);
				if(other.tag == "CornerHelp1")
				{
					TapToTurn.GetComponent<RectTransform>().localPosition = new Vector2(-50,-100);
				}else
				{
					TapToTurn.GetComponent<RectTransform>().localPosition = new Vector2(50,100);
				}
			}
			count ++;
			
			
		}
		
		// Border is tested outside the else-if chain, so it is checked on every trigger entry.
		if(other.tag == "Border")
		{
			Collide_Partical.SetActive(true);
			if(MenuSystem.int_Volume == 1)
			{
				GameObject.FindGameObjectWithTag("audio_Collide").GetComponent<AudioSource>().Play();
			}
			int Died_Count = PlayerPrefs.GetInt("Died");
			// Died moves from 0 to 1 and then stays 1.
			if(Died_Count == 0)
			{
				Died_Count +=1;
				PlayerPrefs.SetInt("Died",Died_Count);
			}
			
			Plyer_Control.IsGameon = false;
			gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0,0);
			CurrentScore.GetComponent<Text>().text = string.Empty+gameObject.GetComponent<Plyer_Control>().ScoreCount;				
			// Only the first Border hit of a run (flag still set) adds the run to the saved totals.
			if(flag)
			{
				TotalScore += gameObject.GetComponent<Plyer_Control>().ScoreCount;
				PlayerPrefs.SetInt("TotalScore",TotalScore);
			}
			
			if(gameObject.GetComponent<Plyer_Control>().ScoreCount > Best)
			{
				Best =gameObject.GetComponent<Plyer_Control>().ScoreCount;
				PlayerPrefs.SetInt("Best",Best);
			}	
			BestScore.GetComponent<Text>().text = string.Empty+Best;


			if(flag)
				MilestoneTaskHandler.Instance.setDistanceTravelled((int)tempD_travelled);
			enableGameOverCanvas();
			// Shows the out-of-memory popup when popup_OutOfMoves reports no availability;
			// otherwise saves its time.
			if(!popup_OutOfMoves.check_Availability())
			{
				popup_OutOfMemory.SetActive(true);
			}else
			{
				popup_OutOfMoves.save_DateTime();
			}
		}
		
	}

	private void enableGameOverCanvas()
	{
		if(flag)
		{
			flag = false;
			// Needs an object named "Main Camera" with a Service component.
			GameObject.Find("Main Camera").GetComponent<Service>().CallShowAds();
			gameOver.SetActive(true);
			GetComponent<Plyer_Control>().Score.SetActive(false);
			GetComponent<Plyer_Control>().distance.SetActive(false);
			MilestoneTaskHandler.Instance.setNumbersOfTimesPlayed(1);
			Debug.Log("Game Over");
		}
	}
	
}
