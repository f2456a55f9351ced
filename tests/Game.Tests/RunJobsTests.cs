using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static GameBoot;

/// <summary>Jobs of a run: a warrior's run (seed 1) started
/// with GameBoot.StartRun, played with the player's commands, read off the screen, Session
/// or the saves.</summary>
[Collection("Game")]
public partial class RunJobsTests
{
	/// <summary>The map offers two lands; swiping the compass left picks the first, whose
	/// encounter deck is built and shown with its art and colour.</summary>
	[Fact]
	public void SwipingTheCompassPicksABiomeAndBuildsItsFloor()
	{
		string map = StartRun();
		var offered = Regex.Matches(map, "LocationAnchors\\d\n *LocationView\\(Clone\\)\n *Name \"([^\"]*)\"").Select(m => m.Groups[1].Value).ToList();
		Assert.Equal(2, offered.Count);

		string floor = Screen("swipe @compass left");
		Biome biome = Session.Instance.CurrentBiome;
		Assert.Equal(offered[0], biome.Name);
		Assert.DoesNotContain("MapView", floor);
		Assert.Contains("@monster_encounter", floor);
		Assert.True(Session.Instance.Encounters.Cards.Count > 10);
		var back = BattleApp.Instance.CurrentEncounterDeck.TopCard.GetComponent<SimpleIconCardView>();
		Assert.Equal(Resources.Load<Sprite>(biome.SpriteName).name, back.BackIcon.sprite.name);
		Assert.Equal(biome.OverlayColor, back.BackColorSplash.color);
		Assert.Empty(Exceptions);
	}

	/// <summary>The monster shows up at the encounter's level; fleeing heals as Actions.Flee
	/// says and the next encounter begins; fighting starts the battle with the hero's first card.</summary>
	[Fact]
	public void AMonsterCanBeFledOrFought()
	{
		StartRun();
		string screen = Screen("swipe @compass left");
		var encounter = (MonsterEncounter)BattleApp.Instance.CurrentEncounter;
		Unit monster = BattleApp.Instance.CurrentMonster;
		Assert.Contains(monster.Name + " [tap]", screen);
		Assert.Equal(encounter.MonsterLevel, monster.Level);
		Assert.Contains((encounter.MonsterLevel + 1).ToString(), encounter.RightText);
		// On its card the monster floats, rocking as time passes.
		Quaternion rock = monster.View.transform.localRotation;
		Run("wait 0.5");
		Assert.NotEqual(rock, monster.View.transform.localRotation);

		Hero hero = Session.Instance.Hero;
		hero.Hp.Set(5);
		int encounters = Session.Instance.Encounters.Cards.Count;
		screen = Screen("swipe @monster_encounter left");
		Assert.Equal(5 + (int)(hero.Hp.Max * Stats.PERCENT_HEALTH_FOR_FLEE), hero.Hp.Current);
		Assert.Contains("HealthText \"" + hero.Hp.Current + "/" + hero.Hp.Max + "\"", screen);
		Assert.Equal(encounters - 1, Session.Instance.Encounters.Cards.Count);
		Assert.NotSame(encounter, BattleApp.Instance.CurrentEncounter);

		screen = Screen("swipe @monster_encounter right");
		Assert.Contains("@ability_deck_view", screen);
		Assert.Matches("layer_close\n *AbilityCard\\(Clone\\)", screen);
		Assert.Same(hero, BattleApp.Instance.CurrentPlayer);
		Assert.Empty(Exceptions);
	}

	/// <summary>The hero's swipes play (cost paid, damage on the monster's health,
	/// a block stone) or skip cards, an unaffordable card is refused; when the actions run out the
	/// recap marks the played and skipped cards, Continue gives the monster its turn, which it
	/// plays by itself against the hero, and the next Continue the hero's.</summary>
	[Fact]
	public void ABattleTurnPlaysSkipsAndRefusesCardsThenRecapsAndContinues()
	{
		StartRun();
		Hero hero = Session.Instance.Hero;
		Assert.Contains("Description \"Block the next 3 damage.\"", Screen("swipe @compass left", "swipe @monster_encounter right"));
		string screen = Screen("swipe AbilityCard(Clone) right");
		Assert.Matches("Warrior \\[tap\\]\n.*\n.*\n *StaminaText \"6/8\"\n *StoneView\\(Clone\\) \\[tap\\]\n *Text \"3\"", screen);
		screen = Screen("swipe AbilityCard(Clone) right");
		Assert.Contains("Name \"Harpy\"\n      HealthText \"1/5\"", screen);
		Assert.Equal(3, hero.Stamina.Current);
		Assert.Equal(Strings.CARD_KICK, hero.CurrentCard.Title);
		Run("swipe AbilityCard(Clone) right");
		Assert.Equal(Strings.CARD_KICK, hero.CurrentCard.Title);
		Assert.Equal(3, hero.Stamina.Current);

		Run("swipe AbilityCard(Clone) left", "swipe AbilityCard(Clone) left");
		Assert.Equal(hero.Stamina.Max, hero.Stamina.Current);
		var rows = GameObject.FindObjectOfType<TurnRecapDialog>().GetComponentsInChildren<RecapRow>();
		Assert.Equal(new[] { "Block", "Slash", "Kick", "Slash" }, rows.Select(row => row.Title.text));
		Assert.Equal(new[] { true, true, false, false }, rows.Select(row => row.PlayedArrow.activeSelf && !row.SkippedArrow.activeSelf));

		screen = Screen("click ContinueButton");
		Assert.Same(BattleApp.Instance.CurrentMonster, BattleApp.Instance.CurrentPlayer);
		Assert.Contains("Title \"Claw\"", screen);
		Assert.Equal(8, hero.Hp.Current);
		Assert.DoesNotContain("StoneView", screen);

		screen = Screen("click ContinueButton");
		Assert.Same(hero, BattleApp.Instance.CurrentPlayer);
		Assert.DoesNotContain("TurnRecapDialog", screen);
		Assert.Matches("layer_close\n *AbilityCard\\(Clone\\)", screen);
		Assert.Empty(Exceptions);
	}

	/// <summary>Killed by the monster's last action of its turn, the hero gets one
	/// defeat screen and no recap; the run saves one local score and closing adds its gems once.</summary>
	[Fact]
	public void AHeroKilledByTheMonstersLastActionGetsOneDefeatScreenAndOneScore()
	{
		StartRun();
		Run("swipe @compass left", "swipe @monster_encounter right");
		SkipTurn();
		// The harpy's turn is Claw (1 damage), then Slash (4), which kills.
		Session.Instance.Hero.Hp.Set(4);
		Session.Instance.Gold = 9;
		string screen = Screen("click ContinueButton");
		Assert.Equal(0, Session.Instance.Hero.Hp.Current);
		Assert.Single(Regex.Matches(screen, "DefeatScreen\\(Clone\\)"));
		Assert.DoesNotContain("TurnRecapDialog", screen);
		Assert.Single(PersistentData.Instance.LocalScores);
		Run("click DefeatScreen(Clone)/CloseButton");
		Assert.Equal(3, PersistentData.Instance.Gems);
		Assert.Empty(Exceptions);
	}

	/// <summary>Key D on the hero's recap does what its Continue does: the recap
	/// goes and the monster's turn is played to its own recap.</summary>
	[Fact]
	public void KeyDOnTheRecapContinuesToTheNextTurnsRecap()
	{
		StartRun();
		Run("swipe @compass left", "swipe @monster_encounter right");
		SkipTurn();
		Assert.IsType<WaitForNextTurnInputState>(InputManager.Instance.State);

		string screen = Screen("key D");
		Assert.Same(BattleApp.Instance.CurrentMonster, BattleApp.Instance.CurrentPlayer);
		Assert.Single(Regex.Matches(screen, "TurnRecapDialog"));
		var rows = GameObject.FindObjectOfType<TurnRecapDialog>().GetComponentsInChildren<RecapRow>();
		Assert.Equal(new[] { "Claw", "Slash" }, rows.Select(row => row.Title.text));
		Assert.Empty(Exceptions);
	}

	/// <summary>A kill awards gold and experience, the monster leaves, Continue
	/// resets the piles, saves the run and begins the next encounter; the second kill fills the
	/// bar: the level-up dialog shows and the reward (at level 1, two cards) joins the deck.</summary>
	[Fact]
	public void KillsAwardGoldAndExperienceAndAFullBarLevelsTheHeroUp()
	{
		StartRun();
		Run("swipe @compass left", "swipe @monster_encounter right");
		Hero hero = Session.Instance.Hero;
		string screen = Screen("swipe AbilityCard(Clone) right", "swipe AbilityCard(Clone) right", "swipe AbilityCard(Clone) right",
			"swipe AbilityCard(Clone) left", "swipe AbilityCard(Clone) right");
		Assert.Equal(Stats.GoldRewardForMonsterKill(0), Session.Instance.Gold);
		Assert.Contains("GoldText \"2$\"", screen);
		Assert.Equal(1, Session.Instance.Xp.Current);
		Assert.DoesNotContain("Harpy", screen);

		string save = Path.Combine(Application.persistentDataPath, "session.sav");
		File.Delete(save);
		screen = Screen("click ContinueButton");
		Assert.True(File.Exists(save));
		Assert.Contains("XpText \"1 XP to next level\"", screen);
		Assert.Equal(hero.AllCards.Count, hero.Deck.Cards.Count + hero.Discard.Cards.Count);
		Assert.Empty(hero.Banished.Cards);
		Assert.Contains("@monster_encounter", screen);

		screen = Screen("swipe @monster_encounter right", "swipe AbilityCard(Clone) right", "swipe AbilityCard(Clone) right",
			"swipe AbilityCard(Clone) right", "click ContinueButton");
		Assert.Equal(1, hero.Level);
		Assert.Contains("ExplanationText \"2\"", screen);
		// Pressed twice: the second press lands while the dialog slides away.
		UnityEngine.Object.FindObjectOfType<LevelUpDialog>().ChooseRewardButton.onClick.Invoke();
		screen = Screen("click ChooseRewardButton");
		var options = Regex.Matches(screen, "SimpleIconCardView\\(Clone\\)\n *Title \"([^\"]*)\"\n *AbilityCard").Select(m => m.Groups[1].Value).ToList();
		Assert.Equal(2, options.Count);
		int chosen = hero.AllCards.Count(card => card.Title == options[0]);
		Run("swipe SimpleIconCardView(Clone) left");
		Assert.Equal(10, hero.AllCards.Count);
		Assert.Equal(chosen + 1, hero.AllCards.Count(card => card.Title == options[0]));

		Session.Instance.Load();
		Assert.Equal(4, Session.Instance.Gold);
		Assert.Equal(1, Session.Instance.Hero.Level);
		Assert.Equal(10, Session.Instance.Hero.AllCards.Count);
		Assert.Empty(Exceptions);
	}

	/// <summary>A kill while the hero holds a card (the debug kill) puts that card back in
	/// the deck with the others, for the save and the next battle.</summary>
	[Fact]
	public void AKillWhileTheHeroHoldsACardKeepsItInTheDeck()
	{
		StartRun();
		Run("swipe @compass left", "swipe @monster_encounter right");
		Hero hero = Session.Instance.Hero;
		AbilityData held = hero.CurrentCard;
		InDebugDialog("click AddDevKillButton");
		Run("click ContinueButton");
		Assert.Null(hero.CurrentCard);
		Assert.Contains(held, hero.Deck.Cards);
		Assert.Empty(hero.Discard.Cards);
		Session.Instance.Load();
		Assert.Empty(Session.Instance.Hero.Discard.Cards);
		Assert.Empty(Exceptions);
	}

	/// <summary>The deck button shows the hero's cards and gold, a tapped card its details;
	/// tapping the hero or the monster shows its stats and buffs.</summary>
	[Fact]
	public void TheDeckViewAndTheCharacterSheetShowCardsStatsAndBuffs()
	{
		StartRun();
		string screen = Screen("swipe @compass left", "click DeckButton");
		Assert.Contains("#show_deck_view", screen);
		Assert.Contains("GoldText \"0$\"", screen);
		Assert.Equal(Session.Instance.Hero.AllCards.Count, Regex.Matches(screen, "\n {8}AbilityCard\\(Clone\\)").Count);
		screen = Screen("tap ScrollContent/AbilityCard(Clone)");
		Assert.Matches("abilitytooltip\\(Clone\\)\n *Title \"Slash\"\n *Info \"Deal 4 damage.\"", screen);
		Run("click CancelButton", "click CancelButton");
		Assert.Equal(0, Camera.main.transform.position.y);

		screen = Screen("swipe @monster_encounter right", "swipe AbilityCard(Clone) right", "tap layer_foreground/Warrior");
		Assert.Matches("#character_sheet\n.*\n *Title \"Warrior\"(\n.*)*Info \"Block 3: Block the next 3 damage.\"(\n.*)*HealthText \"10/10\"\n *StaminaText \"6/8\"", screen);
		screen = Screen("click CloseButton", "tap Harpy");
		Assert.Matches("#character_sheet\n.*\n *Title \"Harpy\"(\n.*)*HealthText \"5/5\"", screen);
		Assert.Empty(Exceptions);
	}

	/// <summary>The deck view shows a deck of more than fifty cards whole.</summary>
	[Fact]
	public void TheDeckViewShowsADeckOfMoreThanFiftyCards()
	{
		StartRun();
		Hero hero = Session.Instance.Hero;
		hero.Deck.AddCards(Enumerable.Range(0, 50).Select(i => Card("Kick", hero)).ToList());
		string screen = Screen("swipe @compass left", "click DeckButton");
		Assert.Equal(hero.AllCards.Count, Regex.Matches(screen, "\n {8}AbilityCard\\(Clone\\)").Count);
		Assert.Empty(Exceptions);
	}
}
