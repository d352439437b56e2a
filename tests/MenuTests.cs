/*
 * Drives the Logo, Splash and Menu scenes through scripted waits, taps and handler calls, then
 * checks the active scene, prefs, statics, tweens and UI state after each step. Each test seeds
 * PlayerPrefs or statics, loads one scene, then alternates Run steps with assertions, so every
 * assertion depends on the total simulated time before it. Sounds, tweens and GUI draws are
 * checked by counting lines in the printed log by exact text or prefix.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Logo, splash, loading label, music keeper and the main menu.</summary>
public class MenuTests : Play
{
	/// <summary>
	/// The fade is halfway at one second, the plays count is copied from prefs into the
	/// popup_OutOfMoves static, and the no-chance flag is reset to 0. Menu loads only between 1 s
	/// and 6.1 s of waiting.
	/// </summary>
	[Fact]
	public void LogoRestoresPlaysFadesInAndGoesToMenuAfterSixSeconds()
	{
		PlayerPrefs.SetInt("count_Plays", 3);
		PlayerPrefs.SetInt(MySelectionController.NO_CHANCE_LEFT, 1);
		Load("Logo");
		Run("wait 1");
		Assert.Equal(3, popup_OutOfMoves.count_Plays);
		Assert.Equal(0, Pref(MySelectionController.NO_CHANCE_LEFT));
		Near(0.5f, Get<Image>("iTween Camera Fade").color.a);
		Assert.Equal("Logo", Scene);
		Run("wait 5.1");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void LogoGoesToMenuAtOnceOnGAndDelPrefClearsThePrefs()
	{
		PlayerPrefs.SetInt("Best", 7);
		Load("Logo");
		// With delPref set, G loads Menu at once and deletes every saved pref, which the missing
		// Best key proves.
		Get<Logo_handler>("Logo_handler").delPref = true;
		Run("wait 0.1", "call Logo_handler.G", "wait 0.1");
		Assert.Equal("Menu", Scene);
		Assert.False(PlayerPrefs.HasKey("Best"));
	}

	/// <summary>
	/// Timeline: at 1 s the fade alpha is 0.5 and IsFade is still false; by 2.1 s IsFade is true
	/// and alpha is 1; by 3.1 s Menu has loaded.
	/// </summary>
	[Fact]
	public void SplashFadesTheImageAfterTwoSecondsAndLoadsMenuOneSecondLater()
	{
		Load("Splash");
		Run("wait 1");
		Near(0.5f, Get<Image>("iTween Camera Fade").color.a);
		Assert.False(Get<Animator>("image").GetBool("IsFade"));
		Run("wait 1.1");
		Assert.True(Get<Animator>("image").GetBool("IsFade"));
		Assert.Equal(1, Get<Image>("iTween Camera Fade").color.a);
		Assert.Equal("Splash", Scene);
		Run("wait 1");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void LoadingLabelIsSizedToTheScreenAndDoubledWhileALevelLoads()
	{
		Load("Logo");
		Run("wait 0.1");
		// Single also asserts that exactly one label is drawn on the Logo scene, with a font size
		// of 162.
		var label = GUI.labels.Single();
		Assert.Equal("Loading...", label.Item3);
		Assert.Equal(162, label.Item4.fontSize);
		Run("call Logo_handler.G", "wait 0.1");
		// Once G starts the level load, the log must show the label drawn exactly once at x 378.
		Assert.Equal(1, Printed("[gui] LoadingScript \"Loading...\" at x 378"));
	}

	[Fact]
	public void MusicKeeperSurvivesLoadsReadsTheSettingsAndPlaysATrackOnEachMenuEntry()
	{
		// Volume and music settings saved as 1 are read into MenuSystem's statics while Logo runs.
		PlayerPrefs.SetInt("int_Volume", 1);
		PlayerPrefs.SetInt("int_Music", 1);
		Load("Logo");
		Run("wait 0.1");
		Assert.Equal(1, MenuSystem.int_Volume);
		Assert.Equal(1, MenuSystem.int_Music);
		Run("call Logo_handler.G", "wait 0.1");
		Assert.True(Active("DoNotDistroy") && Active("audio_Button") && Active("audio_Collide"));
		Assert.NotNull(Get<AudioSource>("DoNotDistroy").clip);
		Assert.Equal(1, Engine.Printed.Count(l => l.StartsWith("[sound] play DoNotDistroy")));
		// A second DontDestroy object created after the keeper exists is gone after the next loads
		// while the keeper stays, and entering Menu again plays one more track, two in all.
		var late = new GameObject("late");
		late.AddComponent<DontDestroy>();
		Run("load CarSelection", "wait 0.1", "load Menu", "wait 0.1");
		Assert.Equal(2, Engine.Printed.Count(l => l.StartsWith("[sound] play DoNotDistroy")));
		Assert.Null(Obj("late"));
	}

	[Fact]
	public void MenuIntroShowsTheCarTrailThenTheTitleThenPlayAndSettings()
	{
		// Ismusic and IsSound of 1 mean off, so GameSound stays silent; CarSelect 2 makes Trail2
		// the active trail.
		PlayerPrefs.SetInt("CarSelect", 2);
		PlayerPrefs.SetInt("Ismusic", 1);
		PlayerPrefs.SetInt("IsSound", 1);
		Load("Menu");
		Run("wait 0.1");
		Assert.Equal(1, Pref("Ismusic"));
		Assert.Equal(1, Pref("IsSound"));
		Assert.False(Get<AudioSource>("GameSound").isPlaying);
		Assert.True(Active("Trail2"));
		// The first tap starts the title move: after 5 s gameName is at the origin and the car is
		// above y 3. The second tap moves play to (100, 100, 100) and starts the settings and
		// credit animators.
		Run("tap", "wait 5");
		Assert.Equal(Vector3.zero, Obj("gameName").transform.position);
		Assert.True(Obj("Player").transform.position.y > 3);
		Run("tap", "wait 2.6");
		Assert.Equal(Vector3.one * 100, Obj("play").transform.position);
		Assert.True(Get<Animator>("SettingCanvas").GetBool("IsAnimate"));
		Assert.True(Get<Animator>("soundCredit").GetBool("IsAnimate"));
	}

	[Fact]
	public void SettingsOpenAndCloseAndTheTogglesSwapSpritesAndSaveTheirPrefs()
	{
		Load("Menu");
		// While settings are open the tap starts no title tween; once the menu closes to scale (0,
		// 1, 1) the next tap starts it once.
		Run("wait 0.1", "call Main.onSetting", "tap", "wait 0.5");
		Assert.True(Get<AudioSource>("GameSound").isPlaying);
		Assert.Equal(Vector3.one, Obj("SettingMenu").transform.localScale);
		Assert.Equal(0, Printed("[tween] Move gameName (0, 0, 0) over 5 s"));
		// Turning music off stores 1 in Ismusic and stops GameSound; turning it on resumes play.
		// The sound toggle stores 1 for off and 0 for on.
		Run("call Main.onMusic");
		Assert.False(Get<AudioSource>("GameSound").isPlaying);
		Assert.Equal("MusicOff", Get<Image>("Music").sprite.name);
		Assert.Equal(1, Pref("Ismusic"));
		Run("call Main.onMusic");
		Assert.True(Get<AudioSource>("GameSound").isPlaying);
		Assert.Equal("MusicOn", Get<Image>("Music").sprite.name);
		Run("call Main.onSound");
		Assert.Equal("SoundOff", Get<Image>("Sound").sprite.name);
		Assert.Equal(1, Pref("IsSound"));
		Run("call Main.onSound");
		Assert.Equal("SoundOn", Get<Image>("Sound").sprite.name);
		Assert.Equal(0, Pref("IsSound"));
		Run("call Main.onSetting", "tap", "wait 0.5");
		Assert.Equal(new Vector3(0, 1, 1), Obj("SettingMenu").transform.localScale);
		Assert.Equal(1, Printed("[tween] Move gameName (0, 0, 0) over 5 s"));
	}

	[Fact]
	public void ExitPromptBlocksTapsUntilNoAndYesQuits()
	{
		Load("Menu");
		// While the exit prompt is open the tap starts no title tween. onNo shrinks it to zero and
		// lets the next tap through, and only onYes sets quitRequested.
		Run("wait 0.1", "call Main.onExit", "tap", "wait 0.5");
		Near(0.2795885f, Obj("ExitCan").transform.localScale.x);
		Assert.Equal(0, Printed("[tween] Move gameName (0, 0, 0) over 5 s"));
		Run("call Main.onNo", "tap", "wait 0.5");
		Assert.Equal(Vector3.zero, Obj("ExitCan").transform.localScale);
		Assert.Equal(1, Printed("[tween] Move gameName (0, 0, 0) over 5 s"));
		Assert.False(Application.quitRequested);
		Run("call Main.onYes");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void PlayFadesToCarSelectionAfterAQuarterSecondAndHelpLoadsHelp()
	{
		Load("Menu");
		// onPlay shows Transition at once and sets IsFade within 0.3 s, but CarSelection loads
		// only between 0.3 s and 0.4 s.
		Run("wait 0.1", "call Main.onPlay");
		Assert.True(Active("Transition"));
		Run("wait 0.3");
		Assert.True(Get<Animator>("Transition").GetBool("IsFade"));
		Assert.Equal("Menu", Scene);
		Run("wait 0.1");
		Assert.Equal("CarSelection", Scene);
		Run("load Menu", "call Main.onHelp", "wait 0.1");
		Assert.Equal("Help", Scene);
	}

	[Fact]
	public void SoundCreditsPanelHidesPlayAndSettingsAndCrossBringsThemBack()
	{
		Load("Menu");
		// The credits panel grows to full scale and deactivates play and SettingCanvas; onCross
		// shrinks it to zero and reactivates both.
		Run("wait 0.1", "call Main.onSoundCredit", "wait 1");
		Assert.Equal(Vector3.one, Obj("soundCreditPanel").transform.localScale);
		Assert.False(Active("play") || Active("SettingCanvas"));
		Run("call Main.onCross", "wait 1");
		Assert.Equal(Vector3.zero, Obj("soundCreditPanel").transform.localScale);
		Assert.True(Active("play") && Active("SettingCanvas"));
	}
}
