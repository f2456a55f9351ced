using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Headless;
using UnityEngine;
using Xunit;

/// <summary>Jobs of the other encounters and of the run's end, worked backward (issue 13, jobs 10
/// down): each boots the host's scenes, plays with the player's commands and reads the screen,
/// Session or the saves.</summary>
[Collection("Game")]
public class EndJobs2Tests : IDisposable
{
	readonly List<string> _exceptions = new List<string>();
	readonly List<string> _logs = new List<string>();

	public EndJobs2Tests()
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
		_logs.Add(condition);
	}

	/// <summary>Boots to the main menu with fresh saves and singletons and the tutorial done, then
	/// starts a warrior's run (decks shuffled by a seeded Rng) and picks the first land.</summary>
	static void StartRun(int seed)
	{
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
		Engine.Reset();
		Timeline.Instance.ClearQueue();
		foreach (var type in new[] { typeof(Session), typeof(PersistentData), typeof(InputManager), typeof(TutorialManager), typeof(SpeechManager),
			typeof(TooltipManager), typeof(NextTurnManager), typeof(BottomBarManager), typeof(DebounceHelper) })
			typeof(Singleton<>).MakeGenericType(type).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		UnityEngine.Random.InitState(seed);
		Session.Instance.Rng = new System.Random(seed);
		HostScenes.Register();
		Engine.Boot(HostScenes.First);
		Commands.RunUntilIdle();
		PersistentData.Instance.IsTutorialFinished = true;
		PersistentData.Instance.Save();
		Commands.Run("click StartButton");
		Commands.Run("tap Warrior");
		Commands.Run("click ConfirmButton");
		Commands.Run("swipe @compass left");
	}

	/// <summary>Fights the monster on the table: plays each drawn card the hero can pay for, skips
	/// the others, continues after each turn's recap, until the monster dies.</summary>
	static void Fight()
	{
		int defeated = Session.Instance.MonstersDefeated + Session.Instance.BossesDefeated;
		Commands.Run("swipe @monster_encounter right");
		for (int i = 0; i < 100 && Session.Instance.MonstersDefeated + Session.Instance.BossesDefeated == defeated; i++)
		{
			if (Commands.Run("screen").Contains("TurnRecapDialog"))
				Commands.Run("click TurnRecapDialog(Clone)/ContinueButton");
			else
				Commands.Run("swipe layer_close/AbilityCard(Clone) " + (Session.Instance.Hero.CanPlayCurrentCard() ? "right" : "left"));
		}
	}

	/// <summary>Presses the settings' hidden spot 21 times and opens the debug dialog.</summary>
	static void OpenDebugDialog()
	{
		Commands.Run("click SettingsButton");
		for (int i = 0; i < 21; i++)
			Commands.Run("tap DebugTrigger");
		Commands.Run("click DebugButton");
	}

	static string Snapshot()
	{
		Session s = Session.Instance;
		return string.Join(" ", s.Hero.Level, s.Hero.Hp.Current, s.Hero.Hp.Max, s.Xp.Current, s.Gold, s.CurrentFloor, s.CurrentBiome.Type,
			string.Join(",", s.Hero.AllCards.Select(card => card.Identifier + card.Level).OrderBy(id => id)),
			string.Join(",", s.Encounters.Cards.Select(card => card.GetType().Name)));
	}

	/// <summary>Job 10: quitting after a battle (a card still drawn when the monster died) and
	/// continuing from the menu restores the hero, deck, gold, floor and remaining encounters.</summary>
	[Fact]
	public void QuittingAfterABattleAndContinuingRestoresTheRun()
	{
		StartRun(2);
		Fight();
		Assert.NotNull(Session.Instance.Hero.CurrentCard);
		Commands.Run("click TurnRecapDialog(Clone)/ContinueButton");
		string before = Snapshot();
		Assert.Equal(1, Session.Instance.MonstersDefeated);

		Commands.Run("click SettingsButton");
		Commands.Run("click QuitButton");
		Commands.Run("click StartButton");
		Assert.Contains("ContinueGameDialog", Commands.Run("screen"));
		Commands.Run("click ContinueButton");

		Assert.Equal(Scenes.GAME_SCENE, Engine.ActiveScene);
		Assert.Equal(before, Snapshot());
		Assert.Equal(1, Session.Instance.MonstersDefeated);
		string screen = Commands.Run("screen");
		Assert.Contains("GoldText \"" + Session.Instance.Gold + "$\"", screen);
		Assert.Contains("@monster_encounter", screen);
		Assert.Empty(_exceptions);
	}

	/// <summary>Job 9: on the defeat screen (the hero forfeits a battle in the debug dialog) the share
	/// button hands its message to the share stand-in.</summary>
	[Fact]
	public void TheShareButtonHandsItsMessageToTheShareStandIn()
	{
		StartRun(1);
		Commands.Run("swipe @monster_encounter right");
		OpenDebugDialog();
		Commands.Run("click Forfeit");
		Commands.Run("click DebugDialog(Clone)/CloseButton");
		Assert.Contains("DefeatScreen(Clone)", Commands.Run("screen"));

		Assert.DoesNotContain(_logs, log => log.Contains("Check it out!!"));
		Commands.Run("click ShareButton");
		Assert.Contains(_logs, log => log.Contains("Share stand-in: would share \"Check it out!!\""));
		Assert.Empty(_exceptions);
	}
}
