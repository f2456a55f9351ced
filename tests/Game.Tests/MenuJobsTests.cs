/*
 * Each test drives the game as a player would: GameBoot gives it fresh singletons and an empty
 * save folder, the commands (click, tap, swipe, toggle, select, type, hold) go through Commands,
 * and checks read the text dump that "screen" returns, the live singletons, and what Saved() reads
 * back from disk. Nearly every test ends by asserting that no "Exception" entry reached the log.
 * The xUnit collection keeps these tests from running in parallel, which matters because GameBoot
 * and the game singletons are static and shared.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Headless;
using UnityEngine;
using Xunit;
using static GameBoot;

// The jobs a player starts from the main menu, each run from the first scene with the
// commands a player types.
[Collection("Game")]
public class MenuJobsTests
{
	[Fact]
	public void ChoosingAHeroShowsItsDialogAndConfirmStartsTheRunWithIt()
	{
		// Boot runs commands until idle, so the first scene has already handed over to the main
		// menu here.
		Boot();
		Assert.Equal(Scenes.MAIN_MENU, Engine.ActiveScene);
		string dialog = Screen("click StartButton");
		Assert.DoesNotContain("StartButton", dialog);
		// Entries marked "[tap]" in the dump are the ones a tap command can reach, so each hero
		// must be pickable.
		foreach (var hero in new[] { "Warrior", "Mage", "Rogue", "Priest", "Necromancer" })
			Assert.Contains(hero + " [tap]", dialog);

		dialog = Screen("tap Mage");
		Assert.Contains("Flavor \"A master of fire, ice and lightning spells.\"", dialog);
		Assert.Equal(2, Regex.Matches(dialog, "UnlockAbilityRow").Count);

		// Cancel closes only the confirm dialog; the hero list stays up and can still be tapped.
		dialog = Screen("click ConfirmHeroDialog(Clone)/CancelButton");
		Assert.DoesNotContain("ConfirmHeroDialog", dialog);
		Assert.Contains("Mage [tap]", dialog);

		// After the cancelled Mage, the run is expected to take the Rogue confirmed last.
		Run("tap Rogue", "click ConfirmButton");
		Assert.Equal(Scenes.GAME_SCENE, Engine.ActiveScene);
		Assert.Equal(HeroClass.rogue, Session.Instance.Hero.HeroClass);
		Assert.Contains("Name \"Rogue\"", Screen());
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void TheHeroPickerShowsThePickedHerosCardsAndContinuesOnceItHasAHero()
	{
		Boot();
		var dialog = SelectAHeroDialog.Create();
		dialog.Show();
		// One frame puts the dialog mid drop-in, so Continue is pressed before any default hero
		// exists.
		Engine.Step();
		// Continue pressed during the drop-in, before the default hero is chosen.
		dialog.ContinueButton.onClick.Invoke();
		// The mage picked while the later portraits still appear.
		while (dialog.GetComponentsInChildren<HeroSelectionPortrait>().Length < 3)
			Engine.Step();
		dialog.GetComponentsInChildren<HeroSelectionPortrait>()[1].OnPointerClick(null);
		Commands.RunUntilIdle();
		// Continue with no hero yet chosen must not leave the menu.
		Assert.Equal(Scenes.MAIN_MENU, Engine.ActiveScene);
		var mageCards = HeroFactory.CreateHero(HeroClass.mage).UnlockableCards;
		Assert.Equal(mageCards, dialog.GetComponentsInChildren<LockedAbility>().Select(l => l.Data.Identifier));

		// A second portrait picked while the polaroid still slides for the first.
		float x = dialog.Polaroid.transform.position.x;
		// Portrait 2 is clicked, and within three frames portrait 1 is clicked while the polaroid
		// is still moving.
		var portraits = dialog.GetComponentsInChildren<HeroSelectionPortrait>();
		portraits[2].OnPointerClick(null);
		for (int i = 0; i < 3; i++)
			Engine.Step();
		portraits[1].OnPointerClick(null);
		Commands.RunUntilIdle();
		// The polaroid must end where it started and show the mage's cards, so the later pick wins
		// and the first slide leaves no offset.
		Assert.Equal(x, dialog.Polaroid.transform.position.x);
		Assert.Equal(mageCards, dialog.GetComponentsInChildren<LockedAbility>().Select(l => l.Data.Identifier));

		Run("click SelectAHeroDialog(Clone)/ContinueButton");
		Assert.Equal(Scenes.GAME_SCENE, Engine.ActiveScene);
		Assert.Equal(HeroClass.mage, Session.Instance.Hero.HeroClass);
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void ContinueLoadsTheSavedRunAndNewErasesItOnConfirm()
	{
		// The compass swipe moves the run on to its first encounter before the gold and session
		// are saved.
		StartRun("Rogue");
		Run("swipe @compass left");
		BattleApp.Instance.UpdateGold(7);
		Session.Instance.Save();
		int encounters = Session.Instance.Encounters.Cards.Count;

		// Reusing DataPath acts as a second launch: Reset rebuilds every singleton, so only the
		// files carry the run over.
		Boot(DataPath);
		Run("click StartButton", "click ContinueButton");
		Assert.Equal(Scenes.GAME_SCENE, Engine.ActiveScene);
		Assert.Equal(HeroClass.rogue, Session.Instance.Hero.HeroClass);
		Assert.Equal((0, 7), (Session.Instance.CurrentFloor, Session.Instance.Gold));
		Assert.Equal(encounters - 1, Session.Instance.Encounters.Cards.Count);
		string game = Screen();
		Assert.Contains("Value \"7\"", game);
		Assert.Contains("@monster_encounter", game);
		Assert.Empty(Exceptions);

		Boot(DataPath);
		// Choosing a new run only opens the hero chooser; the old session file must still exist at
		// this point.
		Assert.Contains("ChooseHeroDialog", Screen("click StartButton", "click StartNewButton"));
		string session = Path.Combine(DataPath, "session.sav");
		Assert.True(File.Exists(session));
		Run("tap Priest", "click ConfirmButton");
		// The saved session is erased only once the new hero is confirmed.
		Assert.False(File.Exists(session));
		Assert.Equal(HeroClass.priest, Session.Instance.Hero.HeroClass);
	}

	[Fact]
	public void UnlockingACardNeedsGemsAndPutsItInTheClassStartingDeck()
	{
		Boot();
		Run("click StartButton", "tap Warrior", "click IconButton");
		// Run returns transient text as "shown meanwhile", which is how the not-enough-gems
		// message is caught.
		Assert.Contains("shown meanwhile: Text \"" + Strings.NOT_ENOUGH_GEMS + "\"", Run("click ActionButton"));
		Assert.Equal(0, PersistentData.Instance.Gems);
		Assert.Empty(PersistentData.Instance.UnlockedCards);
		Assert.Contains("\"Unlock / 100 gems\"", Screen());

		PersistentData.Instance.UpdateGems(150);
		// With 150 gems, the 100-gem unlock leaves 50 and closes the unlock dialog.
		string screen = Screen("click ActionButton");
		Assert.Contains("GemCount \"50\"", screen);
		Assert.DoesNotContain("UnlockCardDialog", screen);
		// Saved() reloads from disk, which proves the unlock was written and not just held in
		// memory.
		Assert.Equal(new[] { "IronSkin" }, Saved().UnlockedCards);

		DismissSpeech();
		Run("click ConfirmButton");
		var deck = Session.Instance.Hero.AllCards;
		Assert.Same(Session.Instance.Hero, deck.Single(c => c.Identifier == "IronSkin").Owner);
		// The unlocked card joins the deck owned by the hero, and the starting deck keeps its five
		// level-0 Slash cards.
		Assert.Equal(5, deck.Count(c => c.Title == Strings.CARD_SLASH && c.Level == 0));
	}

	[Fact]
	public void TheShopShowsTheSelectedCardAndPurchaseUnlocksItForGems()
	{
		Boot();
		// The large preview is the dialog's own card, beside the small locked ones.
		var preview = new Regex("\n  AbilityCard\\(Clone\\).*\n    Title \"(.*)\"");
		string shop = Screen("click ShopButton");
		Assert.Equal(10, Regex.Matches(shop, "LockedAbility").Count);
		Assert.Equal("Trident", preview.Match(shop).Groups[1].Value);
		Assert.Contains("shown meanwhile: Text \"" + Strings.NOT_ENOUGH_GEMS + "\"", Run("click PurchaseButton"));
		Assert.Contains("PlayerGemsText \"0\"", Screen());
		Assert.Empty(PersistentData.Instance.UnlockedCards);

		PersistentData.Instance.UpdateGems(150);
		// Tapping the first locked card selects it, then the purchase spends 100 of the 150 gems.
		shop = Screen("tap LockedAbility(Clone)/AbilityCard(Clone)", "click PurchaseButton");
		Assert.Equal("Fear the Reaper", preview.Matches(shop).Single().Groups[1].Value);
		Assert.Contains("PlayerGemsText \"50\"", shop);
		Assert.Contains("GemCount \"50\"", shop);
		// Once the card is bought the button is gone, and both gem counters read 50.
		Assert.DoesNotContain("PurchaseButton", shop);
		var saved = Saved();
		Assert.Equal(50, saved.Gems);
		Assert.Equal(new[] { "Reap" }, saved.UnlockedCards);
	}

	[Fact]
	public void SettingsTogglesAreAppliedAndSavedAndQuitReturnsToTheMenu()
	{
		StartRun();
		// Toggles apply at once: music off sets the music source volume to zero.
		Run("swipe @compass left", "click SettingsButton", "toggle MusicToggle off", "toggle SoundToggle off", "toggle AmbientToggle off");
		Assert.Equal(0f, SoundManager.Instance.MusicSource.volume);
		Run("click QuitButton");
		Assert.Equal(Scenes.MAIN_MENU, Engine.ActiveScene);

		string settings = Screen("click SettingsButton");
		Assert.Contains("MusicToggle [toggle off]", settings);
		// Settings opened from the main menu has no Quit button.
		Assert.DoesNotContain("QuitButton", settings);
		Run("toggle MusicToggle on");
		Assert.Equal(1f, SoundManager.Instance.MusicSource.volume);
		// Tutorial flags are set by hand so that the reset can be seen to clear each of them.
		PersistentData.Instance.CompletedTutorials.Add(typeof(BiomeSelectionTutorial).Name);
		PersistentData.Instance.HasShownGemsTip = PersistentData.Instance.HasSeenDemonModeTutorial = true;
		Run("click ResetTutorialButton");

		var saved = Saved();
		// Music was turned back on from the menu, while sound and ambient stay off from the run.
		Assert.Equal((true, false, false), (saved.IsMusicEnabled, saved.IsSoundEnabled, saved.IsAmbientEnabled));
		Assert.Empty(saved.CompletedTutorials);
		Assert.False(saved.IsTutorialFinished || saved.HasShownGemsTip || saved.HasSeenDemonModeTutorial);
	}

	[Fact]
	public void ScoresListTheFinishedRunLocallyAndOnTheGlobalBoard()
	{
		StartRun();
		Run("swipe @compass left", "swipe @monster_encounter right");
		// Forfeit in the debug dialog ends the run in defeat, which should record a score.
		InDebugDialog("click Forfeit");
		Run("click DefeatScreen(Clone)/CloseButton");
		Assert.Equal(Scenes.MAIN_MENU, Engine.ActiveScene);

		// The local board lists the run at rank 1 under the hero's name.
		Assert.Matches("LocalScoreContainer\n +ScoreRowView\\(Clone\\)\n +Rank \"1\"\n +Username \"Warrior\"", Screen("click ScoresButton"));
		string global = Screen("click NextScoreButton");
		Assert.Contains("SubtitleText \"Global\"", global);
		// The global board lists the same run under the signed-in user's name.
		Assert.Matches("GlobalStoreContainer\n +ScoreRowView\\(Clone\\)\n +Rank \"1\"\n +Username \"" + Social.localUser.userName + "\"", global);
		Run("click CheevosButton");
		// The achievements button only leaves a log line here.
		Assert.Contains(Log, l => l.Contains("achievements UI"));
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void CreditsShowTheTextAndTheLinksOpenTheirPages()
	{
		Boot();
		Assert.Contains("CreditsText \"" + Strings.CREDITS_TESTERS + "\"", Screen("click CreditsButton"));
		Run("click ArtistTwitter", "click ProgrammerTwitter", "click SoundTwitter", "click PrivacyPolicy", "click EricTwitter", "click LorlanorTwitter");
		// Each link logs "OpenURL: " and its address, in click order; 14 is the length of "Log:
		// OpenURL: ", and the cut stops at the first newline, where GameBoot's log entry starts
		// the stack trace.
		Assert.Equal(new[] { "http://www.twitter.com/ExampleArtist", "http://www.twitter.com/ExampleStudio", "https://twitter.com/ExampleComposer",
			"http://studio-site.example/privacy/", "https://twitter.com/example_studio", "https://twitter.com/example_artist" },
			Log.Where(l => l.StartsWith("Log: OpenURL: ")).Select(l => l.Substring(14, l.IndexOf('\n') - 14)));
		Assert.DoesNotContain("CreditsView", Screen("click CreditsView(Clone)/CloseButton"));
	}

	[Fact]
	public void SignInLoadsAchievementsAndAWinUnlocksThatClassDifficulty()
	{
		// The hook runs after Reset but before the host scenes start, so the reported mage win is
		// there when the game signs in.
		Boot(before: () => Social.ReportProgress("ANDROID_ACHIEVEMENT_ID_WIN_MAGE", 100, null));
		Assert.True(Social.localUser.authenticated);
		Assert.Equal(0, PersistentData.Instance.MageDifficulty);
		// The mage win unlocks mage difficulty 0, while the warrior stays at -1.
		Assert.Equal(-1, PersistentData.Instance.WarriorDifficulty);

		Assert.Contains("Title \"" + Strings.TUTORIAL_BOTTLECAP + "\"", Screen("click StartButton"));
		var saved = Saved();
		// Start also records that the mage's level-0 flourish was seen, and it is saved.
		Assert.Equal((0, 0), (saved.MageDifficulty, saved.HighestDifficultyLevelFlourishSeen[HeroClass.mage]));
	}

	[Fact]
	public void TheDebugDialogEditsTheRunAndAnExceptionOpensTheConsole()
	{
		StartRun();
		Run("swipe @compass left", "swipe @monster_encounter right");
		ShowDebugButtons();
		Assert.Contains("ToggleLogButton [button]", Screen());
		// The log view's dump starts with LogView and its text.
		Assert.StartsWith("LogView \"", Screen("click ToggleLogButton"));
		Run("click DebugButton");

		var session = Session.Instance;
		var hero = session.Hero;
		Run("select DeckSelector 1");
		// Deck preset 1 sets the hero to level 3 with 11 cards, five of them at level 1.
		Assert.Equal((3, 11, 5), (hero.Level, hero.Deck.Cards.Count, hero.Deck.Cards.Count(c => c.Level == 1)));
		// The filter narrows the list to Zap, and both add buttons put it on top of the player's
		// deck and the monster's deck.
		Run("type CardFilter zap", "click AddCardToPlayerButton", "click AddCardToEnemyButton");
		Assert.Equal("Zap", hero.Deck.Cards[0].Identifier);
		Assert.Equal("Zap", BattleApp.Instance.CurrentMonster.Deck.Cards[0].Identifier);

		var top = session.Encounters.Cards[0];
		int count = session.Encounters.Cards.Count;
		Run("click RemoveTopEncounter");
		Assert.Equal(count - 1, session.Encounters.Cards.Count);
		Assert.DoesNotContain(top, session.Encounters.Cards);
		// Selectors are chosen by index, and each added encounter goes on top of the deck.
		Run("select EncounterSelector 2", "click AddEncounterButton");
		Assert.IsType<ShopEncounter>(session.Encounters.Cards[0]);
		Run("select AddQuestSelector 3", "click AddQuestButton");
		Assert.IsType<DecisionEncounter>(session.Encounters.Cards[0]);
		Assert.Equal(DecisionLookup.AllDecisionQuestNames[3], session.PotentialSideQuests[0]);
		// Skipping to the boss leaves just the boss and the biome choice after it.
		Run("click SkipToBossButton");
		Assert.Equal(new[] { typeof(BossEncounter), typeof(BiomeSelectionEvent) }, session.Encounters.Cards.Select(c => c.GetType()));
		// Selecting 2 and then 0 must leave one boss, the one picked last.
		Run("select BossSelector 2", "select BossSelector 0");
		Assert.Equal("ghostking", ((BossEncounter)session.Encounters.Cards[0]).MonsterName);

		hero.Hp.Set(4);
		// With the hero set to 4 HP, healing restores full health and the kill drops the monster
		// to zero or below.
		Run("click AddDevHealButton", "click AddDevKillButton", "click AddGemsButton");
		Assert.Equal(hero.Hp.Max, hero.Hp.Current);
		Assert.True(BattleApp.Instance.CurrentMonster.Hp.Current <= 0);
		Assert.Empty(Exceptions);

		Debug.LogException(new InvalidOperationException("test fault"));
		// A logged exception opens the debug console, its stack trace starting with "FATAL
		// ERROR!".
		Assert.Matches("DebugConsole\n +Stacktrace \"FATAL ERROR! .*test fault", Screen());
		// The save began at zero gems, so the 75 come from AddGemsButton and were written to disk.
		Assert.Equal(75, Saved().Gems);
	}
}
