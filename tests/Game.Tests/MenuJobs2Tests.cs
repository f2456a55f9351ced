using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Headless;
using Xunit;

/// <summary>Jobs from the main menu, worked backward (issue 11, jobs 9 down): each boots the host's
/// scenes and does what a player types, reading the screen, Session or the saves.</summary>
[Collection("Game")]
public class MenuJobs2Tests
{
	/// <summary>Fresh saves and singletons, booted to the main menu (after what the player did before).</summary>
	static void Boot(Action before = null)
	{
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
		Engine.Reset();
		Timeline.Instance.ClearQueue();
		foreach (var type in new[] { typeof(Session), typeof(PersistentData), typeof(InputManager), typeof(TutorialManager), typeof(SpeechManager),
			typeof(TooltipManager), typeof(NextTurnManager), typeof(BottomBarManager), typeof(DebounceHelper) })
			typeof(Singleton<>).MakeGenericType(type).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		UnityEngine.Random.InitState(1);
		before?.Invoke();
		HostScenes.Register();
		Engine.Boot(HostScenes.First);
		Commands.RunUntilIdle();
	}

	static string Run(params string[] commands)
	{
		return string.Concat(commands.Select(Commands.Run));
	}

	[Fact]
	public void AtStartTheLocalPlayerSignsInAndAnAchievedWinUnlocksItsClassDifficulty()
	{
		Boot(() => SocialManager.Instance.CurrentSocial.NotifyAchievementCompleted("ANDROID_ACHIEVEMENT_ID_WIN_WARRIOR"));

		Assert.True(UnityEngine.Social.localUser.authenticated);
		PersistentData.Instance.Load();
		Assert.Equal(0, PersistentData.Instance.WarriorDifficulty);
		Assert.Equal(-1, PersistentData.Instance.MageDifficulty);
		Assert.Contains("Title \"Demon Mode\"", Run("click StartButton", "screen"));
	}

	[Fact]
	public void TwentyOneTapsOpenTheDebugDialogWhoseActionsEditTheRunAndAnExceptionOpensTheConsole()
	{
		Boot();
		PersistentData.Instance.IsTutorialFinished = true;
		PersistentData.Instance.Save();
		Run("click StartButton", "tap Warrior", "click ConfirmButton", "swipe @compass left", "click SettingsButton");
		for (int i = 0; i < 20; i++)
			Commands.Run("tap DebugTrigger");
		Assert.DoesNotContain("DebugButton", Commands.Run("screen"));
		Run("tap DebugTrigger", "click ToggleLogButton");
		Assert.Contains("LogView \"", Commands.Run("screen"));
		Run("click DebugButton");
		var session = Session.Instance;

		// Out of battle there is no enemy: the exception opens the console with its trace.
		Assert.Contains("(it threw", Commands.Run("click AddCardToEnemyButton"));
		Assert.Contains("DebugConsole\n    Stacktrace \"FATAL ERROR!", Commands.Run("screen"));

		Run("click SkipToBossButton");
		Assert.All(session.Encounters.Cards, card => Assert.True(card is BossEncounter || card is BiomeSelectionEvent));
		Assert.Contains(session.Encounters.Cards, card => card is BossEncounter);
		Run("select EncounterSelector 2", "click AddEncounterButton");
		Assert.IsType<ShopEncounter>(session.Encounters.Cards[0]);
		Run("click RemoveTopEncounter", "select AddQuestSelector 3", "click AddQuestButton");
		Assert.Equal(new[] { "DecisionEncounter", "BossEncounter" }, session.Encounters.Cards.Take(2).Select(card => card.GetType().Name));
		Assert.Equal("MischeviousSpider", session.PotentialSideQuests[0]);
		Run("type CardFilter fireball", "click AddCardToPlayerButton", "click Forfeit");
		Assert.Equal("Fireball", session.Hero.Deck.Cards[0].Identifier);
		Assert.Equal(0, session.Hero.Hp.Current);
		Run("click AddDevHealButton");
		Assert.Equal(session.Hero.Hp.Max, session.Hero.Hp.Current);
		Assert.Contains("GemCount \"75\"", Run("click AddGemsButton", "screen"));
		Run("select DeckSelector 2");
		Assert.Equal(8, session.Hero.Level);
		Assert.Contains(session.Hero.Deck.Cards, card => card.Identifier == "Overpower");

		// In battle, the dev kill ends the monster.
		Run("swipe @monster_encounter right", "click AddDevKillButton");
		Assert.Equal(0, BattleApp.Instance.CurrentTarget.Hp.Current);
	}
}
