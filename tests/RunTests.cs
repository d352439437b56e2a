/*
 * Covers the play-limit popup, road building, the run itself, pickups, tutorial hints, background
 * scrolling and daily challenges. SaveTime and StartRun seed the clock prefs and the plays
 * counter, and StartRun begins a run by choosing car 0, which adds one play. A Border trigger ends
 * a run, and that is where the limit, scores and counters are checked. Time rules are driven by
 * rewriting the saved clock relative to now rather than by long waits.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Play limit, road, run, background and daily challenges and the rules they rest on.</summary>
public class RunTests : Play
{
	/// <summary>Saves a time, seconds ago, field by field under the prefix, as the play limit ("") and the challenge clock ("time1") read it.</summary>
	static void SaveTime(string prefix, double secondsAgo)
	{
		// A negative secondsAgo saves a future time; the challenge test passes -30 to set the
		// clock 30 s ahead.
		DateTime t = DateTime.Now.AddSeconds(-secondsAgo);
		PlayerPrefs.SetInt(prefix + "Year", t.Year);
		PlayerPrefs.SetInt(prefix + "Month", t.Month);
		PlayerPrefs.SetInt(prefix + "Day", t.Day);
		PlayerPrefs.SetInt(prefix + "Hour", t.Hour);
		PlayerPrefs.SetInt(prefix + "Minute", t.Minute);
		PlayerPrefs.SetInt(prefix + "Second", t.Second);
	}

	/// <summary>
	/// Seeds both the saved pref and the static so they agree, then plays the free car 0, which
	/// counts one more play (4 becomes 5).
	/// </summary>
	static void StartRun(int playsBefore)
	{
		PlayerPrefs.SetInt("count_Plays", playsBefore);
		popup_OutOfMoves.count_Plays = playsBefore;
		Load("CarSelection");
		Run("call Car_Selection.isAvialable 0", "wait 0.1");
	}

	[Fact]
	public void FifthPlayEndsWithThePopupThatCountsTheWaitAndAVideoRefillsThePlays()
	{
		// The limit hits on the fifth play. With the clock saved now, the wait timer starts at
		// 0:30:0, and the pattern also accepts 0:29:50-59 for seconds already elapsed. The video
		// closes the popup, resets plays to 0 and counts one refill.
		SaveTime("", 0);
		StartRun(4);
		Assert.Equal(5, Pref("count_Plays"));
		Run("trigger Player Border", "wait 0.1");
		Assert.True(Active("popup_OutOfMoves"));
		Assert.Matches("^0:(30:0|29:5[0-9])$", TextOf("WaitTimer"));
		Run("call popup_OutOfMoves.Btn_WatchVIdeo");
		Assert.False(Active("popup_OutOfMoves"));
		Assert.Equal(0, Pref("count_Plays"));
		Assert.Equal(1, MilestoneTaskHandler.Instance.getNumberOfRefilled());
	}

	[Fact]
	public void PlayLimitBelowTheThresholdSavesTheTimeInsteadOfShowingThePopup()
	{
		// Four plays stay under the limit, so the border saves the current time under the empty
		// prefix and availability stays true.
		StartRun(3);
		Run("trigger Player Border", "wait 0.1");
		Assert.False(Active("popup_OutOfMoves"));
		Assert.Equal(DateTime.Now.Year, Pref("Year"));
		Assert.True(popup_OutOfMoves.check_Availability());
	}

	[Fact]
	public void PlayLimitPopupClosesWhenTheWaitRunsOutOrTheDayChanges()
	{
		// A 10 s wait with the clock saved 20 s ago has already run out, so the popup closes
		// within 0.1 s and plays reset to 0.
		SaveTime("", 20);
		StartRun(4);
		Obj("popup_OutOfMoves").GetComponent<popup_OutOfMoves>().Wait_Minutes = 0;
		Obj("popup_OutOfMoves").GetComponent<popup_OutOfMoves>().Wait_Seconds = 10;
		Run("trigger Player Border");
		Assert.True(Active("popup_OutOfMoves"));
		Run("wait 0.1");
		Assert.False(Active("popup_OutOfMoves"));
		Assert.Equal(0, Pref("count_Plays"));

		// A clock saved a full day ago also releases the popup, even with the default wait, and
		// resets the static count.
		SaveTime("", 24 * 3600);
		StartRun(5);
		Run("trigger Player Border");
		Assert.True(Active("popup_OutOfMoves"));
		Run("wait 0.1");
		Assert.False(Active("popup_OutOfMoves"));
		Assert.Equal(0, popup_OutOfMoves.count_Plays);
	}

	[Fact]
	public void PlayLimitWaitButtonLeavesTheGameForMenuAndTheGarageShowsThePopup()
	{
		SaveTime("", 0);
		StartRun(5);
		// During a run Btn_Wait leaves for Menu with plays at 6. In the garage startGame shows the
		// popup instead of loading, Btn_Wait only closes it, and the video closes it without
		// giving keys.
		Run("trigger Player Border", "call popup_OutOfMoves.Btn_Wait", "wait 0.1");
		Assert.Equal("Menu", Scene);
		Assert.Equal(6, popup_OutOfMoves.count_Plays);
		Load("Selection");
		Run("wait 0.1", "call MySelectionController.startGame", "wait 0.1");
		Assert.Equal("Selection", Scene);
		Assert.True(Active("popup_OutOfMoves"));
		Run("call popup_OutOfMoves.Btn_Wait", "wait 0.1");
		Assert.False(Active("popup_OutOfMoves"));
		Assert.Equal("Selection", Scene);
		Run("call MySelectionController.startGame", "call popup_OutOfMoves.Btn_WatchVIdeo");
		Assert.False(Active("popup_OutOfMoves"));
		Assert.Equal(0, KeysHandler.Instance.getKeys());
	}

	[Fact]
	public void RoadStartsWithFifteenBlocksAndGrowsTwoTurnsAsTheCarLeavesAPiece()
	{
		Load("Game");
		Run("wait 0.1");
		// Fourteen straight blocks at x 0 plus RoadBlock1 at y 5.5 make fifteen starting pieces.
		// Leaving VerticalCollider1 adds two corners of each kind (1 to 3) and one more
		// RoadBlock1, and a corner that turns invisible is destroyed.
		Assert.Equal(14, Engine.Objects().Count(g => g.name == "RoadBlock(Clone)" && g.transform.localPosition.x == 0));
		Assert.Equal(new Vector3(0, 5.5f, 1), Obj("RoadBlock1(Clone)").transform.localPosition);
		Assert.Equal(1, Count("Corner1(Clone)"));
		Assert.Equal(1, Count("Corner2(Clone)"));
		Run("exit Player VerticalCollider1");
		Assert.Equal(3, Count("Corner1(Clone)"));
		Assert.Equal(3, Count("Corner2(Clone)"));
		Assert.Equal(2, Count("RoadBlock1(Clone)"));
		var corner = Obj("Corner1(Clone)");
		Run("invisible \"Corner1(Clone)\"", "wait 0.1");
		Assert.False(corner);
	}

	[Fact]
	public void RoadPlacesAtMostOnePowerUpUntilThePowerEnds()
	{
		Load("Game");
		Run("wait 0.1");
		var maker = Get<Path_Maker>("Player");
		// Ten CreatePath calls place exactly one Slow or PowerRed and set power, which blocks more
		// power-ups while gifts still appear. Ten seconds after PowerRed is taken, power clears
		// and the next ten calls place one more.
		for (int i = 0; i < 10; i++) maker.CreatePath(2);
		Assert.True(maker.power);
		Assert.Equal(1, Count("Slow(Clone)") + Count("PowerRed(Clone)"));
		Assert.True(Count("Gift(Clone)") > 0);
		Run("trigger Player PowerRed", "wait 10.1");
		Assert.False(maker.power);
		for (int i = 0; i < 10; i++) maker.CreatePath(2);
		Assert.Equal(2, Count("Slow(Clone)") + Count("PowerRed(Clone)"));
	}

	[Fact]
	public void RunTurnsOnTapsScoresGiftsAndEndsAtTheBorderWithTheScoresSaved()
	{
		PlayerPrefs.SetInt("Best", 3);
		PlayerPrefs.SetInt("TotalScore", 100);
		Load("Game");
		// The first tap starts the car upward at 5 with a score of 0; after 1 s the distance reads
		// 1m.
		Run("wait 0.1", "tap", "wait 1");
		Assert.Equal(new Vector2(0, 5), Get<Rigidbody2D>("Player").velocity);
		Assert.Equal("0", TextOf("CurrentScore"));
		Assert.Equal("1m", TextOf("Distance"));
		// A turn scores 1 and a gift 5, so turn plus gift make 6 and the last tap makes 7. The
		// border adds 7 to TotalScore (100 + 7 = 107), raises Best from 3 to 7, sets Died and
		// hides the score HUD.
		Run("tap", "trigger Player Gift", "wait 0.1");
		Assert.Equal(new Vector2(5, 0), Get<Rigidbody2D>("Player").velocity);
		Assert.Equal("6", TextOf("CurrentScore"));
		Assert.True(Obj("PlusFive(Clone)").transform.localPosition.y > 0.9f);
		Run("tap", "trigger Player Border");
		Assert.Equal(Vector2.zero, Get<Rigidbody2D>("Player").velocity);
		Assert.False(Plyer_Control.IsGameon);
		Assert.Equal(107, Pref("TotalScore"));
		Assert.Equal(7, Pref("Best"));
		Assert.Equal("7", TextOf("BestScore"));
		Assert.Equal(1, Pref("Died"));
		Assert.Equal(1, MilestoneTaskHandler.Instance.getDistanceTravelled());
		Assert.True(Active("GameOver") && !Active("Score") && !Active("Distance"));
		// A second border hit changes nothing: totals, distance, ad count and plays stay as they
		// were.
		Run("trigger Player Border");
		Assert.Equal(107, Pref("TotalScore"));
		Assert.Equal(1, MilestoneTaskHandler.Instance.getDistanceTravelled());
		Assert.Equal(1, Printed("[ad] an ad shows"));
		Assert.Equal(1, MilestoneTaskHandler.Instance.getNumbersOfTimesPlayed());
	}

	[Fact]
	public void BestStaysWhenTheRunScoresLess()
	{
		PlayerPrefs.SetInt("Best", 9);
		Load("Game");
		// Two taps score 1, since the first only starts the car. That is below Best 9, so Best and
		// its text stay, while TotalScore still gains 1.
		Run("wait 0.1", "tap", "tap", "trigger Player Border");
		Assert.Equal(9, Pref("Best"));
		Assert.Equal("9", TextOf("BestScore"));
		Assert.Equal(1, Pref("TotalScore"));
	}

	[Fact]
	public void SlowAndBoostPickupsChangeTheSpeedForTenSecondsThenRestoreIt()
	{
		Load("Game");
		// Slow halves turnSpeed from 5 to 2.5 and sets bgsped to 1.25 with the Timer shown. Both
		// are still slow at 9.9 s and restored to 5 at 10.1 s.
		Run("wait 0.1", "tap", "trigger Player Slow");
		Assert.Equal(2.5f, Plyer_Control.turnSpeed);
		Assert.Equal(1.25f, BgScroller.bgsped);
		Assert.True(Active("Timer"));
		Run("wait 9.9");
		Assert.Equal(2.5f, Plyer_Control.turnSpeed);
		Run("wait 0.2");
		Assert.Equal(5f, Plyer_Control.turnSpeed);
		Assert.Equal(5f, BgScroller.bgsped);
		Assert.False(Active("Timer"));
		// PowerRed raises turnSpeed to 7.5 and bgsped to 11.25 for ten seconds.
		Run("trigger Player PowerRed");
		Assert.Equal(7.5f, Plyer_Control.turnSpeed);
		Assert.Equal(11.25f, BgScroller.bgsped);
		bool right = Plyer_Control.TriggerRight;
		Run("trigger Player Corner2", "trigger Player Corner1");
		Assert.True(Plyer_Control.TriggerRight);
		Run("wait 10.1");
		Assert.Equal(5f, Plyer_Control.turnSpeed);
		Run("wait 0.1", "trigger Player Corner2");
		Assert.True(Plyer_Control.TriggerRight);
		Assert.Equal("2", TextOf("CurrentScore"));
	}

	[Fact]
	public void TutorialHintsStopTheCarAtTheFirstTwoCornersUntilATap()
	{
		Load("Game");
		// CornerHelp1 stops the car (turnSpeed 0) and shows the hint at (-50, -100); a tap
		// restores 5 and turns right. CornerHelp2 moves the hint to (50, 100). After two hints a
		// later CornerHelp1 does not stop the car, and count reaches 3.
		Run("wait 0.1", "tap", "trigger Player CornerHelp1");
		Assert.Equal(0, Plyer_Control.turnSpeed);
		Assert.True(Active("TapToTurn") && Active("Thumb"));
		Assert.Equal(new Vector3(-50, -100, 0), Obj("TapToTurn").transform.localPosition);
		Run("tap");
		Assert.Equal(5f, Plyer_Control.turnSpeed);
		Assert.True(Plyer_Control.TriggerRight);
		Run("trigger Player CornerHelp2");
		Assert.Equal(new Vector3(50, 100, 0), Obj("TapToTurn").transform.localPosition);
		Run("tap", "trigger Player CornerHelp1");
		Assert.Equal(5f, Plyer_Control.turnSpeed);
		Assert.Equal(3, Get<PathDynamic>("Player").count);
	}

	[Fact]
	public void BackgroundScrollsWhileTheGameIsOnAndRecyclesATileAboveTheOther()
	{
		Load("Game");
		Run("wait 0.1", "tap");
		// BG1 scrolls down 5 per second with BG2 10 above it, so after 1 s they sit at y - 5 and y
		// + 5.
		float y = Obj("BG1").transform.localPosition.y;
		Run("wait 1");
		Near(y - 5, Obj("BG1").transform.localPosition.y);
		Near(y + 5, Obj("BG2").transform.localPosition.y);
		// Recycling lifts BG1 by 20 to y + 15, which puts it 10 above BG2.
		Run("trigger BgSpawner BG1");
		Near(y + 15, Obj("BG1").transform.localPosition.y);
		// After the border ends the game, BG2 stays at y + 5 through another second, showing that
		// scrolling stops.
		Run("trigger Player Border", "wait 1");
		Near(y + 5, Obj("BG2").transform.localPosition.y);
	}

	[Fact]
	public void DailyChallengeCompletesAwardsKeysAndReturnsWhenTheCooldownEnds()
	{
		Load("Game");
		Run("wait 0.1");
		// The first challenge needs 10 gifts, and the tenth gift completes it.
		Assert.Equal("Collect coins", TextOf("ActualChallengeHUD"));
		Assert.Equal("0/10", TextOf("StatusHUD"));
		for (int i = 0; i < 9; i++) Run("trigger Player Gift");
		Assert.Equal("9/10", TextOf("StatusHUD"));
		Run("trigger Player Gift");
		// The challenge clock is set 30 s ahead before the next frame reads it, and the cooldown
		// text then reads 0hr 1min.
		SaveTime("time1", -30);
		Run("wait 0.5");
		// Completion pays one key, shows the completed HUD for about 4 s, hides the status and
		// advances CurrentTaskCounter to 1.
		Assert.Equal(1, KeysHandler.Instance.getKeys());
		Assert.Equal(Vector3.one, Obj("challegeCompletedHUD").transform.localScale);
		Assert.False(Active("CurrentChallengeStatus"));
		Assert.Equal("0hr 1min", TextOf("timeLeftHUDOnPauseText"));
		Assert.Equal(1, Pref("CurrentTaskCounter"));
		Run("wait 4.1");
		Assert.Equal(Vector3.zero, Obj("challegeCompletedHUD").transform.localScale);
		// With the clock 120 s in the past the cooldown is over, and the next challenge, Travel
		// metres, shows.
		SaveTime("time1", 120);
		Run("wait 0.1");
		Assert.True(Active("CurrentChallengeStatus"));
		Assert.Equal("Travel metres", TextOf("ActualChallengeHUD"));
	}

	[Fact]
	public void DailyChallengeWrapsAfterTheLastToALargerRound()
	{
		// These prefs seed round 1 at its last challenge, counter 3 (Take freezes). Ten Slow
		// pickups finish it: one key, TaskCountPref goes to 2 and the counter wraps to 0.
		PlayerPrefs.SetInt("is_playing_first_time_DailyChallenges0", 1);
		PlayerPrefs.SetInt("shldShowDailTask", 1);
		PlayerPrefs.SetInt("TaskCountPref", 1);
		PlayerPrefs.SetInt("CurrentTaskCounter", 3);
		Load("Game");
		Run("wait 0.1");
		Assert.Equal("Take freezes", TextOf("ActualChallengeHUD"));
		for (int i = 0; i < 10; i++) Run("trigger Player Slow");
		Assert.Equal(1, KeysHandler.Instance.getKeys());
		Assert.Equal(2, Pref("TaskCountPref"));
		Assert.Equal(0, Pref("CurrentTaskCounter"));
		Assert.Equal(10, MilestoneTaskHandler.Instance.getTimeFreezeCollected());
		// A day later the first challenge returns with its goal and reward scaled by the round: 10
		// × 2 = 20 coins and +2 keys.
		SaveTime("time1", 24 * 3600);
		Run("wait 0.1");
		Assert.Equal("Collect coins", TextOf("ActualChallengeHUD"));
		Assert.Equal("0/20", TextOf("StatusHUD"));
		Assert.Equal("+2", TextOf("keyToGivePopHUD"));
	}
}
