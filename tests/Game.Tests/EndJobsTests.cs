using System.Linq;
using System.Text.RegularExpressions;
using Headless;
using Xunit;

/// <summary>Jobs of the other encounters and of the run's end (issue 13), worked forward: each
/// starts a warrior's run (GameBoot), puts the encounter first as the debug dialog's "add an
/// encounter" does, picks the first land and plays it with the player's commands.</summary>
[Collection("Game")]
public class EndJobsTests
{
	static string Screen() => Commands.Run("screen");

	static int Count(string text, string part) => Regex.Matches(text, Regex.Escape(part)).Count;

	/// <summary>Starts a run with the encounters first (in this order), then picks the first land.</summary>
	static void StartRunWith(params EncounterCard[] encounters)
	{
		GameBoot.StartRun();
		foreach (var encounter in encounters.Reverse())
			Session.Instance.Encounters.InsertCard(0, encounter);
		Commands.Run("swipe @compass left");
	}

	/// <summary>Opens the debug dialog (settings, 21 presses on its hidden spot), clicks a button, closes it.</summary>
	static void Debug(string button)
	{
		Commands.Run("click SettingsButton");
		for (int i = 0; i < 21; i++)
			Commands.Run("tap DebugTrigger");
		GameBoot.Run("click DebugButton", "click " + button, "click DebugDialog(Clone)/CloseButton");
	}

	static void DismissSpeech()
	{
		for (int i = 0; i < 20 && Screen().Contains("SpeechDialog"); i++)
			Commands.Run("tap Shade");
	}

	/// <summary>Job 8: a forfeited battle leads to the defeat screen; in the next run the lich
	/// killed (at difficulty 1) leads through the victory beer to the victory screen. Each shows
	/// the gems earned with the multiplier and the deck, saves one local score and erases the run;
	/// closing adds the gems and returns to the menu, which lists one local score a finished run.</summary>
	[Fact]
	public void DefeatAndVictoryShowGemsAndDeckSaveOneScoreEachAddTheGemsAndReturnToTheMenu()
	{
		StartRunWith();
		Commands.Run("swipe @monster_encounter right");
		Session.Instance.Gold = 9;
		Debug("Forfeit");
		string screen = Screen();
		Assert.Contains("DefeatScreen(Clone)", screen);
		Assert.Contains("FinalScoreText \"3\"", screen);
		Assert.DoesNotContain("MultiplierText", screen);
		Assert.Equal(Session.Instance.Hero.AllCards.Count, Count(screen.Substring(screen.IndexOf("DeckSummaryContainer")), "AbilityCard(Clone)"));
		Assert.Equal(3, Assert.Single(PersistentData.Instance.LocalScores).value);
		Assert.False(Session.Instance.IsSaved);
		Commands.Run("click DefeatScreen(Clone)/CloseButton");
		Assert.Equal(Scenes.MAIN_MENU, Engine.ActiveScene);
		Assert.Equal(3, PersistentData.Instance.Gems);
		Assert.Equal(1, Count(Screen(), "ScoreRowView(Clone)"));

		GameBoot.Run("click StartButton", "tap Warrior", "click ConfirmButton");
		Session.Instance.Encounters.InsertCard(0, new FinalBossEncounter { MonsterName = "lich" });
		Commands.Run("swipe @compass left");
		Session.Instance.DifficultyLevel = 1;
		DismissSpeech();
		Debug("AddDevKillButton");
		DismissSpeech();
		GameBoot.Run("click ContinueButton", "click CheersButton");
		int gems = Stats.GemsEarned();
		screen = Screen();
		Assert.Contains("VictoryScreen(Clone)", screen);
		Assert.Contains("FinalScoreText \"" + gems + "\"", screen);
		Assert.Contains("MultiplierText \"1.4x\"", screen);
		Assert.Equal(Session.Instance.Hero.AllCards.Count, Count(screen.Substring(screen.IndexOf("DeckSummaryContainer")), "AbilityCard(Clone)"));
		Assert.Equal(2, PersistentData.Instance.LocalScores.Count);
		Assert.Equal(gems, PersistentData.Instance.LocalScores[0].value);
		Assert.False(Session.Instance.IsSaved);
		Commands.Run("click VictoryScreen(Clone)/CloseButton");
		Assert.Equal(Scenes.MAIN_MENU, Engine.ActiveScene);
		Assert.Equal(3 + gems, PersistentData.Instance.Gems);
		Assert.Equal(2, Count(Screen(), "ScoreRowView(Clone)"));
		Assert.Empty(GameBoot.Exceptions);
	}
}
