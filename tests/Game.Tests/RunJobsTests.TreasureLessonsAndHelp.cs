using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static GameBoot;

/// <summary>Jobs of a run, this part: treasure found by cards, the tutorial's lessons, the help the
/// table gives and a dialog closed twice.</summary>
public partial class RunJobsTests
{
	/// <summary>A Random whose draws always give the highest value allowed: shuffles keep the
	/// order, random picks take the last.</summary>
	class HighestRandom : System.Random
	{
		public override int Next(int maxValue) { return maxValue - 1; }
		public override int Next(int minValue, int maxValue) { return maxValue - 1; }
	}

	/// <summary>Dig Treasure, and Mining Pick on a hit of 5 or more, can find the last
	/// equipment of all.</summary>
	[Fact]
	public void DigTreasureAndMiningPickCanFindTheLastEquipment()
	{
		StartRun();
		Run("swipe @compass left");
		Hero hero = Session.Instance.Hero;
		hero.Deck.Cards.Clear();
		hero.Deck.Cards.AddRange(new[] { Card("DigTreasure", hero), Card("MiningPick", hero), Card("Slash", hero, 1) });
		Session.Instance.Rng = new HighestRandom();
		string last = GameData.Instance.AllEquipment.Last().Identifier;
		Func<BaseEffect> found = () => hero.EffectsRef.FirstOrDefault(effect => effect.Ability != null && effect.Ability.Identifier == last);

		Assert.Contains("Title \"" + Strings.CARD_DIG_TREASURE + "\"", Screen("swipe @monster_encounter right"));
		Run("swipe AbilityCard(Clone) right");
		Assert.NotNull(found());
		hero.RemoveEffect(found());

		Run("swipe AbilityCard(Clone) right");
		Assert.Contains(hero.EffectsRef, effect => effect is MiningPick.Buff);
		Assert.Null(found());
		Run("swipe AbilityCard(Clone) right");
		Assert.NotNull(found());
		Assert.Empty(Exceptions);
	}

	/// <summary>A mage's first run with the tutorial on shows each lesson once, in order,
	/// and saves each as completed once; the tutorial is then finished.</summary>
	[Fact]
	public void TheTutorialShowsEachLessonOnceInOrderAndSavesItsCompletion()
	{
		StartRun("Mage", tutorial: true);
		string taps(int n) => string.Join("|", Enumerable.Repeat("tap Shade", n));
		string script = string.Join("|", "screen", taps(3), "swipe @compass left", taps(4), "swipe @monster_encounter right", taps(4),
			"swipe AbilityCard(Clone) right", taps(4), "swipe AbilityCard(Clone) left", taps(5), "swipe AbilityCard(Clone) right",
			"click ContinueButton", taps(6));
		var lessons = new List<string>();
		foreach (string command in script.Split('|'))
		{
			var title = Regex.Match(Screen(command), "tutorialtooltip\\(Clone\\)\n *Title \"([^\"]*)\"");
			if (title.Success && lessons.LastOrDefault() != title.Groups[1].Value)
				lessons.Add(title.Groups[1].Value);
		}

		Assert.Equal(new[] { Strings.TUTORIAL_SELECT_BIOME_TITLE_NOSUB, Strings.TUTORIAL_FIRST_ENCOUNTER_TITLE_NOSUB, Strings.TUTORIAL_PLAYING_CARDS_TITLE_NOSUB,
			Strings.TUTORIAL_SKIPPING_CARDS_TITLE_NOSUB, Strings.TUTORIAL_MANA_TITLE_NOSUB, Strings.TUTORIAL_FINAL_TITLE_NOSUB }, lessons);
		Assert.Contains("@monster_encounter", Screen());
		var saved = Saved();
		Assert.Equal(new[] { "BiomeSelectionTutorial", "FirstEncounterTutorial", "PlayCardTutorial", "SkipCardTutorial", "ManaTutorial", "FinishBattleTutorial" },
			saved.CompletedTutorials);
		Assert.True(saved.IsTutorialFinished);
		Assert.Empty(Exceptions);
	}

	/// <summary>In the warrior's first battle, a swipe on the next card while the
	/// "Skipping Cards" lesson still talks is refused, as the card lies behind the speech's shade;
	/// once the lesson asks for the skip, the swipe skips the card and completes the lesson.</summary>
	[Fact]
	public void ASwipeBehindTheLessonsShadeIsRefusedAndTheLessonThenTakesTheSkip()
	{
		StartRun(tutorial: true);
		foreach (string command in new[] { "swipe @compass left", "swipe @monster_encounter right" })
		{
			DismissSpeech();
			Run(command);
		}
		DismissSpeech();
		Assert.Contains("Info \"" + Strings.TUTORIAL_SKIPPING_CARDS_TEXT_NOSUB0 + "\"", Screen("swipe AbilityCard(Clone) right"));
		Assert.Equal("layer_root/layer_close/AbilityCard(Clone) is behind layer_root/layer_overlay/SpeechDialog(Clone)/Shade\n",
			Run("swipe AbilityCard(Clone) left"));
		Assert.Empty(Session.Instance.CurrentRecap.Skipped);

		while (!Screen().Contains("Info \"" + Strings.TUTORIAL_SKIPPING_CARDS_TEXT_NOSUB4 + "\""))
			Run("tap Shade");
		Run("swipe AbilityCard(Clone) left");
		Assert.Single(Session.Instance.CurrentRecap.Skipped);
		Assert.DoesNotContain("SpeechDialog", Screen());
		Assert.Contains("SkipCardTutorial", Saved().CompletedTutorials);
		Assert.Empty(Exceptions);
	}

	/// <summary>The encounters button tells how many encounters are left, a held buff stone
	/// shows its tooltip until released, and the necromancer's minion help answers.</summary>
	[Fact]
	public void TheEncounterCountABuffStoneAndTheMinionHelpExplainThemselves()
	{
		StartRun("Necromancer");
		Run("swipe @compass left");
		string left = string.Format(Strings.ENCOUNTERS_REMAINING_TEXT, Session.Instance.Encounters.Cards.Count - 1);
		Assert.Contains("shown meanwhile: Info \"" + left + "\"", Run("click CompassButton"));

		Hero hero = Session.Instance.Hero;
		hero.Deck.Cards.Clear();
		hero.Deck.Cards.AddRange(new[] { Card("Block", hero), Card("Block", hero) });
		Run("swipe @monster_encounter right", "swipe AbilityCard(Clone) right");
		BaseEffect block = hero.EffectsRef.Single();
		string held = Run("hold StoneView(Clone) 1");
		Assert.Contains("shown meanwhile: Title \"" + block.Name + "\"", held);
		Assert.Contains("shown meanwhile: Info \"" + block.CustomDescription() + "\"", held);

		Assert.Contains("Title \"" + Strings.DIALOG_MINION_TITLE + "\"", Screen("tap MinionHelp"));
		Assert.Empty(Exceptions);
	}

	/// <summary>The encounters button, gone with the game scene on quitting, no
	/// longer follows the run's encounter deck.</summary>
	[Fact]
	public void TheEncounterCountGoneWithItsSceneNoLongerFollowsTheDeck()
	{
		StartRun();
		Run("swipe @compass left");
		EncountersRemainingButton button = BattleApp.Instance.EncountersButton;
		string count = button.EncountersRemainingText.text;
		Run("click SettingsButton", "click QuitButton");
		Session.Instance.Encounters.DrawCard();
		Assert.Equal(count, button.EncountersRemainingText.text);
		Assert.Empty(Exceptions);
	}

	/// <summary>A select-and-confirm dialog closed twice while it slides out closes once and pops
	/// only its own input state.</summary>
	[Fact]
	public void ASelectAndConfirmDialogClosedTwiceWhileItSlidesOutClosesOnce()
	{
		StartRun();
		InputState state = InputManager.Instance.State;
		var dialog = SelectAndConfirmDialog.Show(new ShopController());
		int dismissed = 0;
		dialog.Dismissed += () => dismissed++;
		Commands.RunUntilIdle();
		dialog.CloseButton.onClick.Invoke();
		dialog.CloseButton.onClick.Invoke();
		Commands.RunUntilIdle();
		Assert.Equal(1, dismissed);
		Assert.Same(state, InputManager.Instance.State);
		Assert.Empty(Exceptions);
	}
}
