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

	// Fresh engine, timeline, singletons and log; no scene yet.
	public static void Reset(string path = null, int seed = 1)
	{
		DataPath = path ?? Directory.CreateTempSubdirectory().FullName;
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", DataPath);
		Engine.Reset();
		Timeline.Instance.ClearQueue();
		foreach (var type in typeof(Session).Assembly.GetTypes())
			if (type.BaseType != null && type.BaseType.IsGenericType && type.BaseType.GetGenericTypeDefinition() == typeof(Singleton<>))
				Forget(type);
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

	// Boots, then starts a run with the hero, the tutorial on or off, to the map.
	public static string StartRun(string hero = "Warrior", bool tutorial = false, int seed = 1)
	{
		Boot(seed: seed);
		PersistentData.Instance.IsTutorialFinished = !tutorial;
		PersistentData.Instance.Save();
		return Run("click StartButton", "tap " + hero, "click ConfirmButton", "screen");
	}

	public static void Forget(Type singleton)
	{
		typeof(Singleton<>).MakeGenericType(singleton).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	public static string Run(params string[] lines)
	{
		return string.Concat(lines.Select(Commands.Run));
	}
}
