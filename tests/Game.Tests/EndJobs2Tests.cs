using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Headless;
using UnityEngine;
using Xunit;

/// <summary>Jobs of the other encounters and of the run's end, worked backward (issue 13, jobs 10
/// down): each boots the host's scenes, plays with the player's commands and reads the screen,
/// Session or the saves.</summary>
[Collection("Game")]
public class EndJobs2Tests
{
	/// <summary>Boots to the main menu (GameBoot) with the tutorial done and the warrior's demon
	/// mode unlocked up to a difficulty (-1: locked), then starts a warrior's run and picks the
	/// first land.</summary>
	static void StartRun(int seed, int difficulty = -1)
	{
		GameBoot.Boot(seed: seed);
		PersistentData.Instance.IsTutorialFinished = true;
		PersistentData.Instance.WarriorDifficulty = difficulty;
		PersistentData.Instance.BuildHeroIdToDifficultyMap();
		PersistentData.Instance.Save();
		GameBoot.Run("click StartButton", "tap Warrior", "click ConfirmButton", "swipe @compass left");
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

	/// <summary>Taps through whatever the speech dialog says.</summary>
	static void DismissSpeech()
	{
		for (int i = 0; i < 20 && Commands.Run("screen").Contains("SpeechDialog"); i++)
			Commands.Run("tap Shade");
	}

	/// <summary>The ids of the achievements reported to the social stand-in.</summary>
	static string[] Achievements()
	{
		string[] ids = null;
		Social.LoadAchievements(achievements => ids = achievements.Select(a => a.id).ToArray());
		Commands.RunUntilIdle();
		return ids;
	}

	/// <summary>Flees the monster on the table; the next encounter (a boss) tells its story, one
	/// line a Shade tap; returns the boss's id.</summary>
	static string MeetBoss()
	{
		Commands.Run("swipe @monster_encounter left");
		string id = BattleApp.Instance.CurrentMonster.Id;
		for (int line = 0; Strings.StringById("BOSS_" + id.ToUpper() + "_STORY_NOSUB" + line) != null; line++)
		{
			Assert.Contains("Info \"" + Strings.StringById("BOSS_" + id.ToUpper() + "_STORY_NOSUB" + line) + "\"", Commands.Run("screen"));
			Commands.Run("tap Shade");
		}
		Assert.DoesNotContain("SpeechDialog", Commands.Run("screen"));
		return id;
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

	/// <summary>In a started run, adds the side quests through the debug dialog, flees the first
	/// monster, then swipes each quest's card one way: each shows its title, and the run after the
	/// swipe is what the table expects from the run before, the run after (for what is random) and
	/// the card shown.</summary>
	static void Decide(string direction, params (string quest, string title, Func<RunState, RunState, string, RunState> after)[] events)
	{
		OpenDebugDialog();
		foreach (var e in events.Reverse())
			GameBoot.Run("select AddQuestSelector " + DecisionLookup.AllDecisionQuestNames.IndexOf(e.quest), "click AddQuestButton");
		GameBoot.Run("click DebugDialog(Clone)/CloseButton", "swipe @monster_encounter left");
		foreach (var e in events)
		{
			string screen = Commands.Run("screen");
			Assert.Contains("Story \"<b>" + e.title + "</b>", screen);
			string card = Regex.Match(screen, "CardView \\[swipe\\]\n *Title \"([^\"]*)\"").Groups[1].Value;
			RunState before = State();
			Commands.Run("swipe CardView " + direction);
			RunState after = State();
			Assert.Equal(e.after(before, after, card), after);
		}
		Assert.Empty(GameBoot.Exceptions);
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
		Assert.Empty(GameBoot.Exceptions);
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

		Assert.DoesNotContain(GameBoot.Log, log => log.Contains("Check it out!!"));
		Commands.Run("click ShareButton");
		Assert.Contains(GameBoot.Log, log => log.StartsWith("Log: Share stand-in: would share \"Check it out!!\""));
		Assert.Empty(GameBoot.Exceptions);
	}

	/// <summary>Job 7: a floor's boss tells its story and is fought like a monster; killed (the
	/// debug dialog's dev kill), it reports its achievement and the run goes on. The lich, put in
	/// its place, tells its story; its defeat reports its achievement, erases the run, and after
	/// its dying words and the recap leads to victory.</summary>
	[Fact]
	public void BossesTellTheirStoryAreFoughtAndReportTheirAchievementAndTheLichLeadsToVictory()
	{
		StartRun(1);
		OpenDebugDialog();
		Commands.Run("click SkipToBossButton");
		Commands.Run("click DebugDialog(Clone)/CloseButton");
		string boss = MeetBoss();
		Assert.Equal("genie", boss);
		Monster genie = BattleApp.Instance.CurrentMonster;
		while (!Session.Instance.Hero.CanPlayCurrentCard())
			Commands.Run("swipe layer_close/AbilityCard(Clone) left");
		Commands.Run("swipe layer_close/AbilityCard(Clone) right");
		Assert.Contains("HealthText \"" + genie.Hp.Current + "/" + genie.Hp.Max + "\"", Commands.Run("screen"));
		Assert.True(genie.Hp.Current < genie.Hp.Max);
		OpenDebugDialog();
		Commands.Run("click AddDevKillButton");
		Commands.Run("click DebugDialog(Clone)/CloseButton");
		Assert.Equal(1, Session.Instance.BossesDefeated);
		Assert.Contains("ANDROID_ACHIEVEMENT_ID_BEAT_GENIE", Achievements());
		Commands.Run("click ContinueButton");
		Assert.Contains("LevelUpDialog", Commands.Run("screen"));

		StartRun(1);
		OpenDebugDialog();
		Commands.Run("select BossSelector 7");
		Commands.Run("click SkipToBossButton");
		Commands.Run("click RemoveTopEncounter");
		Commands.Run("click DebugDialog(Clone)/CloseButton");
		Assert.Equal("lich", MeetBoss());
		OpenDebugDialog();
		Commands.Run("click AddDevKillButton");
		Commands.Run("click DebugDialog(Clone)/CloseButton");
		Assert.Equal(1, Session.Instance.FinalBossDefeated);
		Assert.Contains("ANDROID_ACHIEVEMENT_ID_BEAT_LICH", Achievements());
		Assert.False(Session.Instance.IsSaved);
		Assert.Contains("Info \"" + Strings.LICH_DYING_MESSAGE + "\"", Commands.Run("screen"));
		Commands.Run("tap Shade");
		Commands.Run("click ContinueButton");
		Assert.Contains("CheersButton [button]", Commands.Run("screen"));
		Assert.Empty(GameBoot.Exceptions);
	}

	/// <summary>Job 6: with the warrior's demon mode unlocked up to level 3, the demon mode event's
	/// right choice leads to the difficulty choice, which offers levels 0 to 3, shows each one's
	/// score multiplier, and keeps the chosen level for the run (in the saved run too).</summary>
	[Fact]
	public void DemonModeLeadsToTheDifficultyChoiceWhoseLevelIsKeptForTheRun()
	{
		StartRun(1, difficulty: 3);
		DismissSpeech();
		Assert.Contains("Story \"<b>" + Strings.DEMON_MODE_TITLE + "</b>", Commands.Run("screen"));
		Commands.Run("swipe CardView right");
		string view = Commands.Run("screen");
		Assert.Contains("DifficultySelectionView(Clone)", view);
		Assert.Contains("ChallengeButtons3 [button]", view);
		Assert.DoesNotContain("ChallengeButtons4", view);
		string[] multipliers = { "1.2", "1.4", "1.6", "1.8" };
		for (int level = 3; level >= 0; level--)
		{
			Commands.Run("click ChallengeButtons" + level);
			Assert.Contains("ScoreMultiplier \"Score x" + multipliers[level] + "\"", Commands.Run("screen"));
		}
		Commands.Run("click ChallengeButtons2");
		DismissSpeech();
		Commands.Run("click DifficultySelectionView(Clone)/ContinueButton");
		Assert.Contains("@monster_encounter", Commands.Run("screen"));

		Assert.True(Session.Instance.IsHardMode);
		Assert.Equal(2, Session.Instance.DifficultyLevel);
		Session saved;
		using (var file = File.OpenRead(Path.Combine(Application.persistentDataPath, "session.sav")))
			saved = (Session)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(file);
		Assert.True(saved.IsHardMode);
		Assert.Equal(2, saved.DifficultyLevel);
		Assert.Empty(GameBoot.Exceptions);
	}

	/// <summary>Job 5: each side quest shows its story and card, and each swipe does what its text
	/// says (both sides of every quest, the two follow-ups included; the XP choices level up).</summary>
	[Fact]
	public void EachSideQuestShowsItsStoryAndEachSwipeDoesWhatItsTextSays()
	{
		// Started first: the strings the table reads are loaded at boot.
		StartRun(1);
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
		StartRun(1);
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
