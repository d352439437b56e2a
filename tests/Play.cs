using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh: the scenes of example/ registered, the prefs empty and the
/// game's static state as a new start has it; then it loads a scene and drives it with the
/// start's commands.
/// </summary>
public abstract class Play
{
	protected Play()
	{
		Engine.Reset();
		Engine.Output = null;
		Scenes.Register();
		popup_OutOfMoves.count_Plays = 0;
		PathDynamic.TotalScore = 0;
		PathDynamic.tempspeed = 0;
		PathDynamic.ispower = PathDynamic.ispowerBolt = false;
		BgScroller.bgsped = 5;
		MenuSystem.int_Volume = MenuSystem.int_Music = 0;
		GlobalValue.VideoAppear = 1;
		Service.Outcome = "RewardPlayer";
	}

	protected static void Load(string scene) { Engine.Load(scene); }
	protected static void Run(params string[] lines) { foreach (var line in lines) Shell.Execute(line); }
	protected static GameObject Obj(string name) { return Shell.Find(name); }
	protected static T Get<T>(string name) { return Obj(name).GetComponent<T>(); }
	protected static string TextOf(string name) { return Get<Text>(name).text; }
	protected static bool Active(string name) { return Obj(name) != null && Obj(name).activeInHierarchy; }
	protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	protected static int Printed(string line) { return Engine.Printed.Count(l => l == line); }
	protected static string Scene { get { return Application.loadedLevelName; } }
	protected static int Count(string name) { return Engine.Objects().Count(g => g.name == name && g.activeInHierarchy); }
	protected static void Near(float expected, float actual) { Assert.True(Math.Abs(expected - actual) < 0.02f, "expected " + expected + ", got " + actual); }
}
