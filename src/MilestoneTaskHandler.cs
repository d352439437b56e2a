/*
 * Lazily created singleton that holds the game's milestone counters and one-time flags, all
 * persisted in PlayerPrefs under fixed keys. Counter setters add the given amount to the stored
 * total, the two day counters keep capped streaks, and the social setters open an external page
 * before writing their flag. MilestoneTask reads these values to compute task fractions, and the
 * scene controller reads them to print how much of each goal is left.
 */
using UnityEngine;

public class MilestoneTaskHandler
{	
	/// <summary>
	/// A private constructor, so the only instance comes from Instance.
	/// </summary>
	private MilestoneTaskHandler(){}	
	private static MilestoneTaskHandler instance = null;
	
	public static MilestoneTaskHandler Instance{
		get { 
			// Created on first access; every later access returns that same object.
			if(instance == null){
				instance = new MilestoneTaskHandler();
			}
			return instance;
		}
	}

	private string DISTANCE_TRAVELLED = "DISTANCE_TRAVELLED";
	private string COINS_COLLECTED = "COINS_COLLECTED";
	private string SPEED_BOOSTER_COLLECTED = "SPEED_BOOSTER_COLLECTED";
	private string TIME_FREEZE = "TIME_FREEZE";
	private string NO_OF_DAY_PLAYED_5 = "NO_OF_DAY_PLAYED_5";
	private string NO_OF_DAY_PLAYED_10 = "NO_OF_DAY_PLAYED_10";
	private string NO_OF_TIMES_PLAYED = "NO_OF_TIMES_PLAYED";	
	private string NO_OF_REFILLED = "NO_OF_REFILLED";	
	private string FACEBOOK_LIKE = "FACEBOOK_LIKE";
	private string RATE_GAME = "RATE_GAME";
	private string TWEET = "TWEET";
	private string SHARE_EVERPLAY = "SHARE_EVERPLAY";



	/// <summary>
	/// The argument is ignored; the call only sets the share flag that task 4 reads.
	/// </summary>
	public void EverPlayUploadComplete(int arg0) {
		Debug.Log ("EverPlay Upload Complete");
		setEverPlayshare ();
	}
	
	/// <summary>
	/// Adds amount to the stored total rather than replacing it: 300 stored plus 50 leaves 350, so
	/// callers pass increments.
	/// </summary>
	public void setDistanceTravelled(int amount)
	{
		int total = getDistanceTravelled ();
		total = total + amount;
		PlayerPrefs.SetInt (DISTANCE_TRAVELLED, total);
	}
	
	public int getDistanceTravelled()
	{
		return PlayerPrefs.GetInt (DISTANCE_TRAVELLED);
	}
	
	public void setCoinsCollected(int amount)
	{
		int total = PlayerPrefs.GetInt (COINS_COLLECTED);
		total = total + amount;
		PlayerPrefs.SetInt (COINS_COLLECTED, total);
	}
	
	public int getCoinsCollected()
	{
		return PlayerPrefs.GetInt (COINS_COLLECTED);
	}
	
	public void setSpeedBoosterCollected(int amount)
	{
		int total = PlayerPrefs.GetInt (SPEED_BOOSTER_COLLECTED);
		total = total + amount;
		PlayerPrefs.SetInt (SPEED_BOOSTER_COLLECTED, total);
	}
	
	public int getSpeedBoosterCollected()
	{
		return PlayerPrefs.GetInt (SPEED_BOOSTER_COLLECTED);
	}

	public void setTimeFreezeCollected(int amount)
	{
		int total = PlayerPrefs.GetInt (TIME_FREEZE);
		total = total + amount;
		PlayerPrefs.SetInt (TIME_FREEZE, total);
	}
	public int getTimeFreezeCollected()
	{
		return PlayerPrefs.GetInt (TIME_FREEZE);
	}

	public void setNumbersOfTimesPlayed(int amount)
	{
		int total = PlayerPrefs.GetInt (NO_OF_TIMES_PLAYED);
		total = total + amount;
		PlayerPrefs.SetInt (NO_OF_TIMES_PLAYED, total);
	}

	public int getNumbersOfTimesPlayed()
	{
		return PlayerPrefs.GetInt (NO_OF_TIMES_PLAYED);
	}

	public void setNumberOfRefilled(int amount)
	{
		int total = PlayerPrefs.GetInt (NO_OF_REFILLED);
		total = total + amount;
		PlayerPrefs.SetInt (NO_OF_REFILLED, total);
	}

	public int getNumberOfRefilled()
	{
		return PlayerPrefs.GetInt (NO_OF_REFILLED);
	}

	/// <summary>
	/// A played value of 1 extends the streak and any other resets it to 0. Once at 5 it never
	/// changes again, even on a reset.
	/// </summary>
	public void setNumberOfDaysPlayed_5(int played)
	{
		int days = PlayerPrefs.GetInt (NO_OF_DAY_PLAYED_5);	
		if (days < 5) {
			if (played == 1) {
				days++;
			} else {
				days = 0;		
			}
			PlayerPrefs.SetInt (NO_OF_DAY_PLAYED_5, days);
		}
	}

	public int getNumberOfDaysPlayed_5()
	{
		return PlayerPrefs.GetInt (NO_OF_DAY_PLAYED_5);
	}


	/// <summary>
	/// Same streak rule as setNumberOfDaysPlayed_5 but capped at 10: 9 becomes 10 on a played day
	/// and then never changes.
	/// </summary>
	public void setNumberOfDaysPlayed_10(int played)
	{
		int days = PlayerPrefs.GetInt (NO_OF_DAY_PLAYED_10);
		if (days < 10) {
			if (played == 1) {
				days++;
			} else {
				days = 0;		
			}
			PlayerPrefs.SetInt (NO_OF_DAY_PLAYED_10, days);
		}
	}

	public int getNumberOfDaysPlayed_10()
	{
		return PlayerPrefs.GetInt (NO_OF_DAY_PLAYED_10);	
	}

	public void setEverPlayshare()
	{
		PlayerPrefs.SetInt (SHARE_EVERPLAY, 1);	
	}

	public int getEverplayShare()
	{
		return PlayerPrefs.GetInt (SHARE_EVERPLAY);
	}

	public void setfacebookLike()
	{					
		// The flag is written right after the page is opened, with no confirmation step in
		// between.
		Application.OpenURL("https://www.facebook.com/melranor");
		PlayerPrefs.SetInt (FACEBOOK_LIKE, 1);	
	}

	public int getFacebookLike()
	{
		return PlayerPrefs.GetInt (FACEBOOK_LIKE);
	}

	public void setRateGame()
	{
		Application.OpenURL("http://game.example/rate");		
		PlayerPrefs.SetInt (RATE_GAME, 1);	
	}

	public int getRateGame()
	{
		return PlayerPrefs.GetInt (RATE_GAME);
	}

	public void setTweeter()
	{		
		// Opens a tweet composer through Share with fixed text, then sets the flag that task 3
		// reads.
		Share("Damn! This game is hard. :P http://game.example/rate @melranor #indieGame", "", "melranor", "@melranor", "", "en");		
		PlayerPrefs.SetInt (TWEET, 1);	
	}

	public int getTweeter()
	{
		return PlayerPrefs.GetInt (TWEET);
	}

	const string Address = "http://twitter.com/intent/tweet";
	
	/// <summary>
	/// http://twitter.com/intent/tweet?text=Message&url=
	/// </summary>
	/// <param name='text'>Message to the tweeter</param>
	/// <param name='url'>(OPTIONAL) link to page</param>
	/// <param name='related'>(OPTIONAL) Twitter account</param>
	/// <param name='via'>(OPTIONAL)Twitter acount via @string</param>
	/// <param name='hashtags'>(OPTIONAL) hashtags</param>
	/// <param name='lang'>(OPTIONAL) Tweet message language</param>
	public static void Share (string text, string url, string related, string via, string hashtags, string lang = "en")
	{
		Application.OpenURL(
			Address +
			"?text=" + WWW.EscapeURL(text) +
			"&url=" + WWW.EscapeURL(url) +
			"&related=" + WWW.EscapeURL(related) +
			"&via=" + WWW.EscapeURL(via) +
			"&hashtags=" + WWW.EscapeURL(hashtags) +
			"&lang=" + WWW.EscapeURL(lang));
	}

}
