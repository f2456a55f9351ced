using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Headless;
using UnityEngine;
using Xunit;

/// <summary>Jobs of a run, worked backward (issue 12, jobs 10 down): each boots the host's scenes,
/// starts a warrior's run with the player's commands and reads the screen, Session or the saves.</summary>
[Collection("Game")]
public class RunJobs2Tests : IDisposable
{
	readonly List<string> _exceptions = new List<string>();

	public RunJobs2Tests()
	{
		Application.logMessageReceived += OnLog;
	}

	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
	}

	void OnLog(string condition, string stackTrace, LogType type)
	{
		if (type == LogType.Exception)
			_exceptions.Add(condition);
	}

	/// <summary>Boots to the main menu with fresh saves and singletons, then starts a warrior's
	/// run (the tutorial on or off) and returns the game scene's first screen.</summary>
	static string StartRun(bool tutorial)
	{
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
		Engine.Reset();
		Timeline.Instance.ClearQueue();
		foreach (var type in new[] { typeof(Session), typeof(PersistentData), typeof(InputManager), typeof(TutorialManager), typeof(SpeechManager),
			typeof(TooltipManager), typeof(NextTurnManager), typeof(BottomBarManager), typeof(DebounceHelper) })
			typeof(Singleton<>).MakeGenericType(type).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		UnityEngine.Random.InitState(1);
		HostScenes.Register();
		Engine.Boot(HostScenes.First);
		Commands.RunUntilIdle();
		PersistentData.Instance.IsTutorialFinished = !tutorial;
		PersistentData.Instance.Save();
		Commands.Run("click StartButton");
		Commands.Run("tap Warrior");
		Commands.Run("click ConfirmButton");
		Session.Instance.Rng = new System.Random(1);
		return Commands.Run("screen");
	}

	/// <summary>A Random whose draws always give the highest value allowed: shuffles keep the
	/// order, random picks take the last.</summary>
	class HighestRandom : System.Random
	{
		public override int Next(int maxValue) { return maxValue - 1; }
		public override int Next(int minValue, int maxValue) { return maxValue - 1; }
	}

	static AbilityData Card(string name, Hero owner, int level = 0)
	{
		AbilityData card = AbilityFactory.AbilityWithName(name);
		card.Owner = owner;
		card.Level = level;
		return card;
	}

	/// <summary>Job 10: Dig Treasure, and Mining Pick on a hit of 5 or more, can find the last
	/// equipment of all.</summary>
	[Fact]
	public void DigTreasureAndMiningPickCanFindTheLastEquipment()
	{
		StartRun(tutorial: false);
		Commands.Run("swipe @compass left");
		Hero hero = Session.Instance.Hero;
		hero.Deck.Cards.Clear();
		hero.Deck.Cards.AddRange(new[] { Card("DigTreasure", hero), Card("MiningPick", hero), Card("Slash", hero, 1) });
		Session.Instance.Rng = new HighestRandom();
		string last = GameData.Instance.AllEquipment.Last().Identifier;
		Func<BaseEffect> found = () => hero.EffectsRef.FirstOrDefault(effect => effect.Ability != null && effect.Ability.Identifier == last);

		Commands.Run("swipe @monster_encounter right");
		Assert.Contains("Title \"" + Strings.CARD_DIG_TREASURE + "\"", Commands.Run("screen"));
		Commands.Run("swipe AbilityCard(Clone) right");
		Assert.NotNull(found());
		hero.RemoveEffect(found());

		Commands.Run("swipe AbilityCard(Clone) right");
		Assert.Contains(hero.EffectsRef, effect => effect is MiningPick.Buff);
		Assert.Null(found());
		Commands.Run("swipe AbilityCard(Clone) right");
		Assert.NotNull(found());
		Assert.Empty(_exceptions);
	}
}
