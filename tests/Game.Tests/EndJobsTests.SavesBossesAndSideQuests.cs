using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Headless;
using UnityEngine;
using Xunit;
using static GameBoot;

/// <summary>Jobs of the other encounters and of the run's end, this part: a run saved and continued,
/// the bosses, demon mode and the side quests, each played from the host's scenes.</summary>
public partial class EndJobsTests
{
	/// <summary>Starts a warrior's run (seed given) and picks the first land.</summary>
	static void StartOnLand(int seed = 1, Action saved = null)
	{
		StartRun(seed: seed, saved: saved);
		Run("swipe @compass left");
	}

	/// <summary>Fights the monster on the table: plays each drawn card the hero can pay for, skips
	/// the others, continues after each turn's recap, until the monster dies.</summary>
	static void Fight()
	{
		int defeated = Session.Instance.MonstersDefeated + Session.Instance.BossesDefeated;
		Run("swipe @monster_encounter right");
		for (int i = 0; i < 100 && Session.Instance.MonstersDefeated + Session.Instance.BossesDefeated == defeated; i++)
		{
			if (Screen().Contains("TurnRecapDialog"))
				Run("click TurnRecapDialog(Clone)/ContinueButton");
			else
				Run("swipe layer_close/AbilityCard(Clone) " + (Session.Instance.Hero.CanPlayCurrentCard() ? "right" : "left"));
		}
	}

	record RunState(int Gold, int Coins, int Hp, int HpMax, int Speed, int Stamina, int Level, string Cards);

	static RunState State()
	{
		Hero hero = Session.Instance.Hero;
		return new RunState(Session.Instance.Gold, BattleApp.Instance.GoldStackAnchor.GetComponentsInChildren<Coin>().Length,
			hero.Hp.Current, hero.Hp.Max, hero.Speed.Max, hero.Stamina.Max, hero.Level, Cards(hero.AllCards.Select(card => card.Title + card.Level)));
	}

	static string Cards(IEnumerable<string> cards) => string.Join(",", cards.OrderBy(card => card, StringComparer.Ordinal));
	static string Plus(string cards, string card) => Cards(cards.Split(',').Append(card));
	static string Minus(string cards, string card)
	{
		var list = cards.Split(',').ToList();
		Assert.True(list.Remove(card), card + " not in " + cards);
		return Cards(list);
	}

	// Gold paid (or taken) with coins dropped on (or taken off) the stack of at most 30.
	static RunState Paid(RunState s, int gold) => s with { Gold = s.Gold + gold, Coins = Math.Clamp(s.Coins + gold, 0, 30) };

	/// <summary>On the first land of a run, adds the side quests through the debug dialog, flees the first
	/// monster, then swipes each quest's card one way: each shows its title, and the run after the
	/// swipe is what the table expects from the run before, the run after (for what is random) and
	/// the card shown.</summary>
	static void Decide(string direction, params (string quest, string title, Func<RunState, RunState, string, RunState> after)[] events)
	{
		InDebugDialog(events.Reverse().SelectMany(e => new[] { "select AddQuestSelector " + DecisionLookup.AllDecisionQuestNames.IndexOf(e.quest), "click AddQuestButton" }).ToArray());
		Run("swipe @monster_encounter left");
		foreach (var e in events)
		{
			string screen = Screen();
			Assert.Contains("Story \"<b>" + e.title + "</b>", screen);
			string card = Regex.Match(screen, "CardView \\[swipe\\]\n *Title \"([^\"]*)\"").Groups[1].Value;
			RunState before = State();
			Run("swipe CardView " + direction);
			RunState after = State();
			Assert.Equal(e.after(before, after, card), after);
		}
		Assert.Empty(Exceptions);
	}

	static string Snapshot()
	{
		Session s = Session.Instance;
		return string.Join(" ", s.Hero.Level, s.Hero.Hp.Current, s.Hero.Hp.Max, s.Xp.Current, s.Gold, s.CurrentFloor, s.CurrentBiome.Type,
			string.Join(",", s.Hero.AllCards.Select(card => card.Identifier + card.Level).OrderBy(id => id)),
			string.Join(",", s.Encounters.Cards.Select(card => card.GetType().Name)));
	}

	/// <summary>Quitting after a battle and continuing from the menu restores the hero,
	/// deck, gold, floor and remaining encounters.</summary>
	[Fact]
	public void QuittingAfterABattleAndContinuingRestoresTheRun()
	{
		StartOnLand(2);
		Fight();
		Run("click TurnRecapDialog(Clone)/ContinueButton");
		string before = Snapshot();
		Assert.Equal(1, Session.Instance.MonstersDefeated);

		Assert.Contains("ContinueGameDialog", Screen("click SettingsButton", "click QuitButton", "click StartButton"));
		Run("click ContinueButton");
		Assert.Equal(Scenes.GAME_SCENE, Engine.ActiveScene);
		Assert.Equal(before, Snapshot());
		Assert.Equal(1, Session.Instance.MonstersDefeated);
		string screen = Screen();
		Assert.Contains("GoldText \"" + Session.Instance.Gold + "$\"", screen);
		Assert.Contains("@monster_encounter", screen);
		Assert.Empty(Exceptions);
	}

	/// <summary>A floor's boss tells its story, one line a tap, and is fought like a
	/// monster; killed (the debug dialog's dev kill), it reports its achievement and the run goes
	/// on. (The final boss's defeat leading to victory: EndJobsTests.)</summary>
	[Fact]
	public void ABossTellsItsStoryIsFoughtAndReportsItsAchievement()
	{
		StartOnLand();
		InDebugDialog("click SkipToBossButton");
		Run("swipe @monster_encounter left");
		Monster genie = BattleApp.Instance.CurrentMonster;
		Assert.Equal("genie", genie.Id);
		for (int line = 0; Strings.StringById("BOSS_GENIE_STORY_NOSUB" + line) != null; line++)
		{
			Assert.Contains("Info \"" + Strings.StringById("BOSS_GENIE_STORY_NOSUB" + line) + "\"", Screen());
			Run("tap Shade");
		}
		Assert.DoesNotContain("SpeechDialog", Screen());

		while (!Session.Instance.Hero.CanPlayCurrentCard())
			Run("swipe layer_close/AbilityCard(Clone) left");
		string screen = Screen("swipe layer_close/AbilityCard(Clone) right");
		Assert.Contains("HealthText \"" + genie.Hp.Current + "/" + genie.Hp.Max + "\"", screen);
		Assert.True(genie.Hp.Current < genie.Hp.Max);
		string killed = InDebugDialog("click AddDevKillButton") + Screen();
		Assert.Equal(1, Session.Instance.BossesDefeated);
		// A boss gives twice the experience of a monster of its level, and the bubble says so.
		Assert.Contains("\"+" + (genie.Level + 1) * 2 + " XP\"", killed);
		string[] achievements = null;
		Social.LoadAchievements(loaded => achievements = loaded.Select(a => a.id).ToArray());
		Commands.RunUntilIdle();
		Assert.Contains("ANDROID_ACHIEVEMENT_ID_BEAT_GENIE", achievements);
		Assert.Contains("LevelUpDialog", Screen("click ContinueButton"));
		Assert.Empty(Exceptions);
	}

	/// <summary>In the final battle the lich's Doom lights a token of its tracker
	/// each time, and Ritual deals 6 plus 4 a lit token.</summary>
	[Fact]
	public void TheLichsDoomLightsItsTokensAndRitualDealsFourMoreForEach()
	{
		StartRun();
		Session.Instance.Encounters.InsertCard(0, new FinalBossEncounter { MonsterName = "lich" });
		Run("swipe @compass left");
		DismissSpeech();
		SkipTurn();
		Hero hero = Session.Instance.Hero;
		hero.Hp.BonusMax = 40;
		hero.Hp.Set(50);
		Monster lich = BattleApp.Instance.CurrentMonster;
		lich.Deck.Cards.InsertRange(0, new[] { Card("Doom", lich), Card("Doom", lich), Card("Ritual", lich) });

		Assert.Contains("shown meanwhile: Text \"-14 HP\"", Run("click ContinueButton"));
		Assert.Equal(2, DoomTracker.Instance.TokenCount);
		var tokens = DoomTracker.Instance.DoomTokenContainer.GetComponentsInChildren<UnityEngine.UI.Image>();
		Assert.Equal(new[] { 1f, 1f }, tokens.Select(token => token.color.a));
		Assert.Empty(Exceptions);
	}

	/// <summary>With the warrior's demon mode unlocked up to level 3, the demon mode event's
	/// right choice leads to the difficulty choice, which offers levels 0 to 3, shows each one's
	/// score multiplier, and keeps the chosen level for the run (in the saved run too).</summary>
	[Fact]
	public void DemonModeLeadsToTheDifficultyChoiceWhoseLevelIsKeptForTheRun()
	{
		StartOnLand(saved: () =>
		{
			PersistentData.Instance.WarriorDifficulty = 3;
			PersistentData.Instance.BuildHeroIdToDifficultyMap();
		});
		DismissSpeech();
		Assert.Contains("Story \"<b>" + Strings.DEMON_MODE_TITLE + "</b>", Screen());
		string view = Screen("swipe CardView right");
		Assert.Contains("DifficultySelectionView(Clone)", view);
		Assert.Contains("ChallengeButtons3 [button]", view);
		Assert.DoesNotContain("ChallengeButtons4", view);
		DismissSpeech();
		string[] multipliers = { "1.2", "1.4", "1.6", "1.8" };
		for (int level = 3; level >= 0; level--)
			Assert.Contains("ScoreMultiplier \"Score x" + multipliers[level] + "\"", Screen("click ChallengeButtons" + level));
		Run("click ChallengeButtons2");
		DismissSpeech();
		Assert.Contains("@monster_encounter", Screen("click DifficultySelectionView(Clone)/ContinueButton"));

		Assert.Equal((true, 2), (Session.Instance.IsHardMode, Session.Instance.DifficultyLevel));
		Session.Instance.Load();
		Assert.Equal((true, 2), (Session.Instance.IsHardMode, Session.Instance.DifficultyLevel));
		Assert.Empty(Exceptions);
	}

	/// <summary>A side quest put in by name shows even when no other is left to
	/// offer.</summary>
	[Fact]
	public void ASideQuestPutInByNameShowsWhenNoneIsLeftToOffer()
	{
		StartOnLand();
		Session.Instance.PotentialSideQuests.Clear();
		Session.Instance.Encounters.InsertCard(0, new DecisionEncounter("Irradiation"));
		Assert.Contains("Story \"<b>" + Strings.IRRADIATION_TITLE + "</b>", Screen("swipe @monster_encounter left"));
		Assert.Empty(Exceptions);
	}

	/// <summary>Each side quest shows its story and card, and each swipe does what its text
	/// says (both sides of every quest, the two follow-ups included; the XP choices level up).</summary>
	[Fact]
	public void EachSideQuestShowsItsStoryAndEachSwipeDoesWhatItsTextSays()
	{
		// Started first: the strings the table reads are loaded at boot.
		StartOnLand();
		Decide("right",
			("Irradiation", Strings.IRRADIATION_TITLE, (b, a, c) => b with { Hp = b.Hp - b.HpMax / 10, HpMax = b.HpMax - b.HpMax / 10, Stamina = b.Stamina + 2 }),
			("BladePrinceDojo", Strings.BLADE_PRINCE_DOJO_TITLE, (b, a, c) => b with { Hp = b.Hp + 6, HpMax = b.HpMax + 6 }),
			("KrumitTheFrail", Strings.KRUMIT_THE_FRAIL_TITLE, (b, a, c) => b with { Cards = Plus(b.Cards, Strings.CARD_KRUMIT + 0) }),
			("KrumitTheFrailRedux", Strings.KRUMIT_THE_FRAIL_REDUX_TITLE, (b, a, c) => b with { Cards = Plus(Minus(b.Cards, Strings.CARD_KRUMIT + 0), Strings.CARD_KRUMITS_SIGNET_RING + 0) }),
			("MischeviousSpider", Strings.MISCHIEVOUS_SPIDER_TITLE, (b, a, c) => Paid(b, 15)),
			("MischeviousSpiderRedux", Strings.MISCHIEVOUS_SPIDER_REDUX_TITLE, (b, a, c) => b with { Hp = Math.Min(b.Hp, b.HpMax - 5), HpMax = b.HpMax - 5 }),
			("MerchantsBargain", Strings.MERCHANTS_BARGAIN_TITLE, (b, a, c) => Paid(b, 10) with { Cards = Minus(b.Cards, c + 0) }),
			("ThePeoplesChampion", Strings.THE_PEOPLES_CHAMPION_TITLE, (b, a, c) => Paid(b, 10)),
			("Transmutation", Strings.TRANSMUTATION_TITLE, (b, a, c) => b with { Cards = Plus(Minus(b.Cards, c + 0), a.Cards.Split(',').Except(b.Cards.Split(',')).Single()) }),
			("BandOfClones", Strings.BAND_OF_CLONES, (b, a, c) => b with { Cards = Plus(b.Cards, c + 0) }),
			("DevilsBargain", Strings.DEVILS_BARGAIN, (b, a, c) => b with { Hp = Math.Min(b.Hp, b.HpMax - 3), HpMax = b.HpMax - 3, Cards = Plus(Minus(b.Cards, c + 0), c + 1) }),
			("TheDemonInside", Strings.DEVILS_BARGAIN2, (b, a, c) => b with { Hp = Math.Min(b.Hp, b.HpMax - 5), HpMax = b.HpMax - 5, Speed = b.Speed + 1 }),
			("TheMadAlchemist", Strings.THE_MAD_ALCHEMIST_TITLE, (b, a, c) => Paid(b, -3) with { Cards = Plus(b.Cards, c + 0) }),
			("VillageOfMiracles", Strings.VILLAGE_OF_MIRACLES_TITLE, (b, a, c) => b with { Level = b.Level + 1, Hp = a.Hp, HpMax = a.HpMax, Speed = a.Speed }));
		StartOnLand();
		Decide("left",
			("KrumitTheFrail", Strings.KRUMIT_THE_FRAIL_TITLE, (b, a, c) => b),
			("KrumitTheFrailRedux", Strings.KRUMIT_THE_FRAIL_REDUX_FAILED_TITLE, (b, a, c) => b with { Hp = 1 }),
			("VillageOfMiracles", Strings.VILLAGE_OF_MIRACLES_TITLE, (b, a, c) => b with { Hp = Math.Min(b.HpMax, b.Hp + 30) }),
			("TheDemonInside", Strings.DEVILS_BARGAIN2, (b, a, c) => b with { Hp = Math.Max(1, b.Hp - 15) }),
			("MischeviousSpider", Strings.MISCHIEVOUS_SPIDER_TITLE, (b, a, c) => b),
			("MischeviousSpiderRedux", Strings.MISCHIEVOUS_SPIDER_REDUX_TITLE, (b, a, c) => b with { Speed = b.Speed - 1 }),
			("MerchantsBargain", Strings.MERCHANTS_BARGAIN_TITLE, (b, a, c) => b),
			("Transmutation", Strings.TRANSMUTATION_TITLE, (b, a, c) => b),
			("BandOfClones", Strings.BAND_OF_CLONES, (b, a, c) => b with { Cards = Minus(b.Cards, c + 0) }),
			("DevilsBargain", Strings.DEVILS_BARGAIN, (b, a, c) => b),
			("Irradiation", Strings.IRRADIATION_TITLE, (b, a, c) => b),
			("BladePrinceDojo", Strings.BLADE_PRINCE_DOJO_TITLE, (b, a, c) => Paid(b, 15)),
			("TheMadAlchemist", Strings.THE_MAD_ALCHEMIST_TITLE, (b, a, c) => b),
			("ThePeoplesChampion", Strings.THE_PEOPLES_CHAMPION_TITLE, (b, a, c) => b with { Level = b.Level + 1, Hp = a.Hp, HpMax = a.HpMax, Speed = a.Speed }));
	}
}
