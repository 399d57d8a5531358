// Test helpers: a fresh start of the program, the path to a race, and what the game writes.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	// GlobalData's values at launch, read before any test has run the game.
	static readonly FieldInfo[] GlobalFields = typeof(GlobalData).GetFields(BindingFlags.Static | BindingFlags.Public).Where(f => !f.IsLiteral).ToArray();
	static readonly object[] LaunchValues = GlobalFields.Select(f => f.GetValue(null)).ToArray();

	// As a new run of the program: no saved keys but those setup writes, GlobalData as at launch.
	public static void Start(Action setup = null)
	{
		PlayerPrefs.DeleteAll();
		for (int i = 0; i < GlobalFields.Length; i++) { GlobalFields[i].SetValue(null, LaunchValues[i]); }
		PlaySceneController.TimeStart = false;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		setup?.Invoke();
		Scenes.StartGame();
	}

	// A start with a saved name, so the main menu opens.
	public static void Named(Action setup = null) => Start(() => { PlayerPrefs.SetString("PlayerName", "Ann"); setup?.Invoke(); });

	// From the main menu: Play, the arrows to the horse, Next, the track and the lap.
	public static PlaySceneController Race(int horse = 0, int track = 1, int lap = 1)
	{
		MainMenuScripts.Instance.MM_PlayBtnFunc();
		for (int i = 0; i < horse; i++) { MainMenuScripts.Instance.PS_RightFunc(); }
		MainMenuScripts.Instance.PS_NextBtnFunc();
		Engine.Run(0.1f);
		typeof(LevelSelectScripts).GetMethod("Track0" + track + "ClickFunc").Invoke(LevelSelectScripts.Instance, null);
		typeof(LevelSelectScripts).GetMethod("Track" + track + "AllLap").Invoke(LevelSelectScripts.Instance, new object[] { lap });
		while (Application.loadedLevel != track + 1) { Engine.Frame(); }
		Engine.Frame();
		return PlaySceneController.Instance;
	}

	// Runs frames until the results screen has slid in, then on for the seconds given.
	public static void ToResults(PlaySceneController play, float after)
	{
		for (int i = 0; i < 3000 && play.GP_CongratulationsScreen.transform.localPosition.y != 0; i++) { Engine.Frame(); }
		Engine.Run(after);
	}

	// The names of the menu screens shown.
	public static string Shown() => string.Join(",", MainMenuScripts.Instance.AllScreens.Where(s => s.activeSelf).Select(s => s.name));

	public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

	// What the game writes to standard output while the action runs.
	public static string Output(Action action)
	{
		TextWriter before = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(before); }
		return output.ToString();
	}
}
