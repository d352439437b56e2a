/*
 * Checks the Milestone screen and the MilestoneTaskHandler and KeysHandler singletons behind it.
 * Counters are set directly or by scripted calls, the scene loads, and bar fills, texts, keys and
 * opened URLs are read back. Because counters and the wallet live in singletons and prefs, values
 * set before Load appear on the screen, and bar and text reads follow a 1.6 s wait.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Milestones screen, milestone counters and wallet, fractions and the key claim.</summary>
public class MilestoneTests : Play
{
	/// <summary>
	/// 5000 m fills bar 8 to half, so that task's goal is 10000 m. The HUD bar covers all sixteen
	/// milestoneXP bars and reads 1.55/16 here. Key0 animates because task 0 is done: claiming it
	/// adds 5 keys (2 to 7), hides Key0 and keeps it hidden after a reload.
	/// </summary>
	[Fact]
	public void MilestoneScreenShowsBarsFromTheCountersAndClaimsAFinishedTasksKey()
	{
		PlayerPrefs.SetInt("KEYS_COUNT", 2);
		PlayerPrefs.SetInt("TotalScore", 300);
		MilestoneTaskHandler.Instance.setDistanceTravelled(5000);
		Load("Milestone");
		Run("wait 1.6");
		Assert.Equal("2", TextOf("keysHUD"));
		Assert.Equal("$ 300", TextOf("ScoreHUD"));
		Assert.Equal("行走5000m", TextOf("Travel10k"));
		Near(0.5f, Get<Image>("milestoneXP8").fillAmount);
		Near(1.55f / 16, Get<Image>("XP_HUD").fillAmount);
		Assert.True(Get<Animator>("Key0").enabled);
		Run("call MilestoneSceneController.open_Pop_Up 0", "wait 1.6");
		Assert.Equal(7, KeysHandler.Instance.getKeys());
		Assert.Equal("7", TextOf("KeysHUDText"));
		Assert.False(Active("Key0"));
		Run("load Milestone", "wait 0.1");
		Assert.False(Active("Key0"));
	}

	[Fact]
	public void UnfinishedTaskOpensThePopupWithItsRewardAndASecondTapClosesIt()
	{
		Load("Milestone");
		// Task 8 is unfinished, so open_Pop_Up shows its 15-key reward without paying it, and a
		// second call toggles the popup shut.
		Run("wait 0.1", "call MilestoneSceneController.open_Pop_Up 8", "wait 0.5");
		Assert.Equal(Vector3.one, Obj("popUp").transform.localScale);
		Assert.Equal("15", TextOf("popUpKeys"));
		Assert.Equal(0, KeysHandler.Instance.getKeys());
		Run("call MilestoneSceneController.open_Pop_Up 8", "wait 0.5");
		Assert.Equal(Vector3.zero, Obj("popUp").transform.localScale);
	}

	[Fact]
	public void MilestoneFractionsFollowEachTasksGoalAndRefuelTasksCount()
	{
		var counters = MilestoneTaskHandler.Instance;
		counters.setSpeedBoosterCollected(2500);
		counters.setCoinsCollected(10000);
		counters.setNumbersOfTimesPlayed(250);
		counters.setDistanceTravelled(40000);
		// Twelve refills finish the 10-refuel task and leave 20 - 12 = 8 for the 20-refuel one, as
		// the texts show.
		counters.setNumberOfRefilled(12);
		// Three increments of the 5-day counter leave 5 - 3 = 2 days to show in the welcm5Th text.
		for (int i = 0; i < 3; i++) counters.setNumberOfDaysPlayed_5(1);
		for (int i = 0; i < 7; i++) counters.setNumberOfDaysPlayed_10(1);
		Load("Milestone");
		Run("wait 1.6");
		// One expected fill per milestoneXP bar, indexed 0 to 15; bar 8 reads 1 because 40000 m is
		// past its goal.
		float[] expected = { 1, 0, 0.5f, 0, 0, 0, 0.7f, 1, 1, 0.6f, 0, 0, 0.5f, 1, 0.4f, 0.6f };
		for (int i = 0; i < expected.Length; i++) Near(expected[i], Get<Image>("milestoneXP" + i).fillAmount);
		Assert.Equal("Done...!", TextOf("Refule10Time"));
		Assert.Equal("Refuel 8 Times", TextOf("Refule20Time"));
		Assert.Equal("收集2500个加速器", TextOf("collect5kBoost"));
		Assert.Equal("Done...!", TextOf("collect10kStars"));
		Assert.Equal("玩2天", TextOf("welcm5Th"));
		Assert.Equal("玩250次", TextOf("Play100Time"));
	}

	[Fact]
	public void MilestoneButtonsOpenTheirPagesSetTheirTasksAndLoadScenes()
	{
		Load("Milestone");
		// rateGame and tweetGame each open one URL and fill bars 5 and 3 completely.
		Run("wait 0.1", "call MilestoneSceneController.rateGame", "call MilestoneSceneController.tweetGame", "wait 1.6");
		Assert.Equal("http://game.example/rate", Application.openedURLs[0]);
		Assert.StartsWith("http://twitter.com/intent/tweet?text=Damn!+This+game", Application.openedURLs[1]);
		Assert.Equal(1f, Get<Image>("milestoneXP5").fillAmount);
		Assert.Equal(1f, Get<Image>("milestoneXP3").fillAmount);
		// The three other share and invite calls open no further URL, so the count stays at 2.
		Run("call MilestoneSceneController.inviteFBFriends", "call MilestoneSceneController.shareFBFriends", "call MilestoneSceneController.shareEverPlay");
		Assert.Equal(2, Application.openedURLs.Count);
		// startGame loads Selection and open_menu_screen loads Menu.
		Run("call MilestoneSceneController.startGame", "wait 0.1");
		Assert.Equal("Selection", Scene);
		Run("load Milestone", "call MilestoneSceneController.open_menu_screen", "wait 0.1");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void MilestoneCountersAddUpAndSaveTheirFlags()
	{
		Load("Milestone");
		// Distance accumulates: 1000 + 250 = 1250. An upload completion with code 7 sets the
		// Everplay share flag to 1, and setfacebookLike sets its flag and opens one URL.
		Run("call MilestoneTaskHandler.setDistanceTravelled 1000", "call MilestoneTaskHandler.setDistanceTravelled 250",
			"call MilestoneTaskHandler.EverPlayUploadComplete 7", "call MilestoneTaskHandler.setfacebookLike");
		var counters = MilestoneTaskHandler.Instance;
		Assert.Equal(1250, counters.getDistanceTravelled());
		Assert.Equal(1, counters.getEverplayShare());
		Assert.Equal(1, counters.getFacebookLike());
		Assert.Single(Application.openedURLs);
		// An argument of 0 resets the 5-day counter while it is below 5 (two increments, then 0,
		// give 0) but not once it has reached 5. Six increments still stop at 5.
		counters.setNumberOfDaysPlayed_5(1);
		counters.setNumberOfDaysPlayed_5(1);
		counters.setNumberOfDaysPlayed_5(0);
		Assert.Equal(0, counters.getNumberOfDaysPlayed_5());
		for (int i = 0; i < 6; i++) counters.setNumberOfDaysPlayed_5(1);
		counters.setNumberOfDaysPlayed_5(0);
		Assert.Equal(5, counters.getNumberOfDaysPlayed_5());
		// The 10-day counter caps the same way: eleven increments and then 0 leave 10.
		for (int i = 0; i < 11; i++) counters.setNumberOfDaysPlayed_10(1);
		counters.setNumberOfDaysPlayed_10(0);
		Assert.Equal(10, counters.getNumberOfDaysPlayed_10());
	}

	[Fact]
	public void WalletAddsKeysAndMoneyToThePrefsTheShopSaves()
	{
		Load("Selection");
		// setKeys adds its argument, so 5 and then -2 leave 3, and setMoney writes TotalScore. The
		// garage texts show both after a frame.
		Run("call KeysHandler.setKeys 5", "call KeysHandler.setKeys -2", "call KeysHandler.setMoney 300");
		Assert.Equal(3, Pref("KEYS_COUNT"));
		Assert.Equal(300, Pref("TotalScore"));
		Run("wait 0.1");
		Assert.Equal("3", TextOf("keysYouHave"));
		Assert.Equal("300", TextOf("moneyYouHave"));
		// A scripted getMoney call logs its result as the last printed line.
		Run("call KeysHandler.getMoney");
		Assert.Equal("KeysHandler.getMoney = 300", Engine.Printed[Engine.Printed.Count - 1]);
	}
}
