/*
 * Covers the Car_Selection shop paid from PathDynamic.TotalScore, the SelectionController browser
 * gated by Best, and the Selection garage paid with keys or money through KeysHandler, including
 * its video reward. Each test sets the wallet, loads the scene and calls button handlers by
 * script, then checks locks, wallet values, texts and the scene that loads. For a locked car, the
 * first call buys or unlocks it and a later call plays it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Car shop, car browser, garage and its video reward and their prices and locks.</summary>
public class ShopTests : Play
{
	[Fact]
	public void CarShopShowsTheWalletBuysALockedCarAndPlaysIt()
	{
		PathDynamic.TotalScore = 50000;
		Load("CarSelection");
		// Clicking car 2 shows the wallet text and sets the panel animator to car 2.
		Run("wait 0.1", "call Car_Selection.btn_Car_Clicked 2");
		Assert.Equal("Wallet : $ 50000", TextOf("ScoreText_Car2"));
		Assert.Equal(2, Get<Animator>("Panel").GetInteger("selectCar"));
		// Car 2 costs 40000, so the first call buys it (50000 to 10000), removes CurrencyLock1 and
		// shows the poof without leaving the scene. The second call plays it, saving CarSelect 2
		// and one play.
		Run("call Car_Selection.isAvialable 2");
		Assert.Equal(10000, Pref("TotalScore"));
		Assert.False(Active("CurrencyLock1"));
		Assert.True(Active("Magic_Poof"));
		Assert.Equal("CarSelection", Scene);
		Run("call Car_Selection.isAvialable 2", "wait 0.1");
		Assert.Equal(2, Pref("CarSelect"));
		Assert.Equal(1, Pref("count_Plays"));
		Assert.Equal("Game", Scene);
	}

	[Fact]
	public void CarPricesGrowByTwentyThousandAndTooLittleDoesNothing()
	{
		PathDynamic.TotalScore = 59999;
		Load("CarSelection");
		// Car n costs 20000 × n and has lock n - 1. Car 3 needs 60000, so 59999 buys nothing and
		// CurrencyLock2 stays. Car 1 costs 20000, leaving 39999, and car 0 is free and plays at
		// once.
		Run("wait 0.1", "call Car_Selection.isAvialable 3");
		Assert.Equal(59999, PathDynamic.TotalScore);
		Assert.True(Active("CurrencyLock2"));
		Run("call Car_Selection.isAvialable 1");
		Assert.Equal(39999, PathDynamic.TotalScore);
		Assert.False(Active("CurrencyLock0"));
		Run("call Car_Selection.isAvialable 0", "wait 0.1");
		Assert.Equal("Game", Scene);
		Assert.Equal(39999, PathDynamic.TotalScore);
		// btn_Back_Clicked returns to Menu.
		Run("load CarSelection", "call Car_Selection.btn_Back_Clicked", "wait 0.1");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void CarBrowserStepsThroughCarsAndPlaysOnlyAnUnlockedOne()
	{
		PlayerPrefs.SetInt("Best", 1000);
		Load("CarSelection");
		// With Best 1000, Car1 is open and shows PLAY. The next car is locked and shows its 2000
		// requirement, and OnPlay on it starts no transition.
		Run("wait 0.1", "call SelectionController.onRight");
		Assert.Equal("Car1", Get<Image>("Car").sprite.name);
		Assert.False(Active("Lock"));
		Assert.Equal("PLAY", TextOf("PlayBUtton"));
		Run("call SelectionController.onRight");
		Assert.True(Active("Lock"));
		Assert.Equal("2000", TextOf("PlayBUtton"));
		Run("call SelectionController.OnPlay", "wait 0.5");
		Assert.False(Active("Transition"));
		// Stepping back and playing Car1 saves CarSelect 1 and loads First with the player active.
		Run("call SelectionController.onLeft", "call SelectionController.OnPlay", "wait 0.5");
		Assert.Equal(1, Pref("CarSelect"));
		Assert.Equal("First", Scene);
		Assert.True(Active("Player"));
		// onLeft from the first car wraps to Car3, and onBack loads Menu1.
		Run("load CarSelection", "call SelectionController.onLeft");
		Assert.Equal("Car3", Get<Image>("Car").sprite.name);
		Run("call SelectionController.onBack", "wait 0.5");
		Assert.Equal("Menu1", Scene);
		Assert.True(Active("Main"));
	}

	[Fact]
	public void GarageUnlocksWithKeysRemembersTheCarAndStartsTheGame()
	{
		PlayerPrefs.SetInt("KEYS_COUNT", 10);
		PlayerPrefs.SetInt("TotalScore", 700);
		Load("Selection");
		Run("wait 0.1");
		Assert.Equal("700", TextOf("moneyYouHave"));
		Assert.True(Active("Tick0"));
		Assert.False(Active("Tick4"));
		// Car 4 costs 10 keys. CarCountText shows the index plus one (5), and the play button
		// hides while the car is locked. Unlocking spends all 10 keys and shows Tick4 and the
		// button.
		Run("call MySelectionController.carSelected 4", "wait 0.3");
		Assert.Equal("5", TextOf("CarCountText"));
		Assert.Equal(Vector3.zero, Obj("PlayBtnHud").transform.localScale);
		Run("call MySelectionController.unlockViaKeys", "wait 0.3");
		Assert.True(Active("Tick4"));
		Assert.Equal("0", TextOf("keysYouHave"));
		Assert.Equal(Vector3.one, Obj("PlayBtnHud").transform.localScale);
		// startGame carries the choice into Game as the Car4 sprite, and the garage reopens on car
		// 4.
		Run("call MySelectionController.startGame", "wait 0.1");
		Assert.Equal("Game", Scene);
		Assert.Equal("Car4", Get<SpriteRenderer>("car_selected").sprite.name);
		Run("load Selection", "wait 0.3");
		Assert.Equal("5", TextOf("CarCountText"));
		Run("call MySelectionController.backPressed", "wait 0.1");
		Assert.Equal("Milestone", Scene);
	}

	[Fact]
	public void GarageUnlockNeedsEnoughKeysOrMoneyAndLaterCarsCostMore()
	{
		PlayerPrefs.SetInt("KEYS_COUNT", 9);
		PlayerPrefs.SetInt("TotalScore", 1000);
		Load("Selection");
		// Car 1 needs 10 keys, so 9 fail and are kept; 1000 money is enough and is spent in full.
		Run("wait 0.1", "call MySelectionController.carSelected 1", "call MySelectionController.unlockViaKeys");
		Assert.False(Active("Tick1"));
		Assert.Equal(9, KeysHandler.Instance.getKeys());
		Run("call MySelectionController.unlockViaMoney");
		Assert.True(Active("Tick1"));
		Assert.Equal(0, KeysHandler.Instance.getMoney());
		PlayerPrefs.SetInt("KEYS_COUNT", 19);
		PlayerPrefs.SetInt("TotalScore", 1499);
		// Car 55 costs 20 keys or 1500 money, so 19 keys and 1499 money both fail. One more key
		// makes 20, which unlocks it and leaves 0.
		Run("call MySelectionController.carSelected 55", "call MySelectionController.unlockViaKeys", "call MySelectionController.unlockViaMoney");
		Assert.False(Active("Tick55"));
		Run("wait 1.6");
		Assert.Equal("20", TextOf("buyByKeysText"));
		Assert.Equal("1500", TextOf("buyByMoneyText"));
		Run("call KeysHandler.setKeys 1", "call MySelectionController.unlockViaKeys");
		Assert.True(Active("Tick55"));
		Assert.Equal(0, KeysHandler.Instance.getKeys());
		// The get-more-keys HUD opens to full scale, and a tap closes it.
		Run("call MySelectionController.showGetMoreKeysHUD", "wait 0.5");
		Assert.Equal(Vector3.one, Obj("askForKeysHUD").transform.localScale);
		Run("tap", "wait 0.5");
		Assert.Equal(Vector3.zero, Obj("askForKeysHUD").transform.localScale);
	}

	[Fact]
	public void GarageVideoRewardIsGivenOnceThenNoChanceAndNoAdShowsForTwoSeconds()
	{
		Load("Selection");
		Run("wait 0.1");
		Assert.True(Active("VideoRewardBtn"));
		// showAds 1 picks the key reward of 5 keys. Another offer after that shows NoChanceLeft
		// for about 2 s. With no ad found, the click shows NoAds for about 2 s and pays nothing.
		Run("call MySelectionController.showAds 1", "call MySelectionController.OnVideoRewardBtnClick");
		Assert.Equal(5, KeysHandler.Instance.getKeys());
		Run("call MySelectionController.showAds 2", "wait 0.5");
		Assert.Equal(Vector3.one, Obj("NoChanceLeft").transform.localScale);
		Run("wait 2.1");
		Assert.Equal(Vector3.zero, Obj("NoChanceLeft").transform.localScale);
		Run("ads NoAdsFound", "call MySelectionController.OnVideoRewardBtnClick", "wait 0.5");
		Assert.Equal(Vector3.one, Obj("NoAds").transform.localScale);
		Assert.Equal(5, KeysHandler.Instance.getKeys());
		Run("wait 2.1");
		Assert.Equal(Vector3.zero, Obj("NoAds").transform.localScale);
	}

	[Fact]
	public void GarageVideoRewardGivesMoneyWhenChosenAndItsButtonFollowsVideoAppear()
	{
		// VideoAppear 0 hides the reward button. showAds 2 picks money, so the reward is 100 money
		// and no keys.
		GlobalValue.VideoAppear = 0;
		Load("Selection");
		Run("wait 0.1", "call MySelectionController.showAds 2", "call MySelectionController.OnVideoRewardBtnClick");
		Assert.False(Active("VideoRewardBtn"));
		Assert.Equal(100, KeysHandler.Instance.getMoney());
		Assert.Equal(0, KeysHandler.Instance.getKeys());
	}
}
