using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Headless;
using UnityEngine;

// Shared by the tests: the player started as Program starts it, on a new save folder (or a given
// one, as a later launch), with the game's singletons made afresh as in a new process.
public static class GameBoot
{
	public static string DataPath;
	public static readonly List<string> Log = new List<string>();

	public static IEnumerable<string> Exceptions => Log.Where(l => l.StartsWith("Exception"));

	// Fresh engine, timeline, singletons, game data and log; no scene yet.
	public static void Reset(string path = null, int seed = 1)
	{
		DataPath = path ?? Directory.CreateTempSubdirectory().FullName;
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", DataPath);
		Engine.Reset();
		Timeline.Instance.ClearQueue();
		foreach (var type in typeof(Session).Assembly.GetTypes())
			if (type.BaseType != null && type.BaseType.IsGenericType && type.BaseType.GetGenericTypeDefinition() == typeof(Singleton<>))
				Forget(type);
		typeof(GameData).GetField("_data", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		UnityEngine.Random.InitState(seed);
		Session.Instance.Rng = new System.Random(seed);
		Log.Clear();
		Application.logMessageReceived += (condition, stackTrace, type) => Log.Add(type + ": " + condition + "\n" + stackTrace);
	}

	// Boots the host's first scene and runs it to the main menu.
	public static void Boot(string path = null, int seed = 1, Action before = null)
	{
		Reset(path, seed);
		before?.Invoke();
		HostScenes.Register();
		Engine.Boot(HostScenes.First);
		Commands.RunUntilIdle();
	}

	// Boots, then starts a run with the hero, the tutorial on or off and what `saved` sets in the
	// saved data, to the map; returns the map's screen.
	public static string StartRun(string hero = "Warrior", bool tutorial = false, int seed = 1, Action saved = null)
	{
		Boot(seed: seed);
		PersistentData.Instance.IsTutorialFinished = !tutorial;
		saved?.Invoke();
		PersistentData.Instance.Save();
		foreach (string command in new[] { "click StartButton", "tap " + hero })
		{
			Run(command);
			DismissSpeech();
		}
		return Screen("click ConfirmButton");
	}

	// Skips the hero's cards until the turn's recap offers Continue.
	public static void SkipTurn()
	{
		while (!Screen().Contains("ContinueButton"))
			Run("swipe layer_close/AbilityCard(Clone) left");
	}

	public static void Forget(Type singleton)
	{
		typeof(Singleton<>).MakeGenericType(singleton).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	public static string Run(params string[] lines)
	{
		return string.Concat(lines.Select(Commands.Run));
	}

	// Runs the commands, then returns the screen.
	public static string Screen(params string[] lines)
	{
		Run(lines);
		return Commands.Run("screen");
	}

	// Settings, then 21 presses on its hidden spot, which shows the debug buttons.
	public static void ShowDebugButtons()
	{
		Run(Enumerable.Repeat("tap DebugTrigger", 21).Prepend("click SettingsButton").ToArray());
	}

	// Opens the debug dialog, runs the commands in it and closes it; returns what they printed.
	public static string InDebugDialog(params string[] lines)
	{
		ShowDebugButtons();
		return Run(lines.Prepend("click DebugButton").Append("click DebugDialog(Clone)/CloseButton").ToArray());
	}

	// Taps through whatever the speech dialog says.
	public static void DismissSpeech()
	{
		for (int i = 0; i < 20 && Screen().Contains("SpeechDialog"); i++)
			Commands.Run("tap Shade");
	}

	// What persistentData.sav holds (read as the next launch would).
	public static PersistentData Saved()
	{
		Forget(typeof(PersistentData));
		PersistentData.Instance.Load();
		return PersistentData.Instance;
	}

	// A card from the factory, of this owner and level.
	public static AbilityData Card(string name, Unit owner, int level = 0)
	{
		AbilityData card = AbilityFactory.AbilityWithName(name);
		card.Owner = owner;
		card.Level = level;
		return card;
	}
}
