using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Headless;
using Xunit;
using static GameBoot;

/// <summary>Jobs of the other encounters and of the run's end: each
/// starts a run (GameBoot), puts its encounters first as the debug dialog's "add an
/// encounter" does, picks the first land and plays it with the player's commands.</summary>
[Collection("Game")]
public partial class EndJobsTests
{
	/// <summary>A boon whose two offers were drawn as given.</summary>
	[System.Serializable]
	class OfferedBoons : BoonEncounter
	{
		public OfferedBoons(EncounterCard left, EncounterCard right)
		{
			_options = new List<EncounterCard> { left, right };
		}
	}

	static void AssertOffers(string left, string right)
	{
		string screen = Screen();
		Assert.Matches("choice0\\n *Title \"" + left + "\"", screen);
		Assert.Matches("choice1\\n *Title \"" + right + "\"", screen);
	}

	static int Count(string text, string part) => Regex.Matches(text, Regex.Escape(part)).Count;

	/// <summary>On the map of a new run: puts the encounters first (in this order), then picks the first land.</summary>
	static void PickLandBefore(params EncounterCard[] encounters)
	{
		foreach (var encounter in encounters.Reverse())
			Session.Instance.Encounters.InsertCard(0, encounter);
		Run("swipe @compass left");
	}

	/// <summary>Taps the deck view's card showing this card.</summary>
	static string TapCard(AbilityData data)
	{
		AbilityCard view = null;
		ShowDeckView.Instance.ApplyToEachCard(card => view = card.Data?.Id == data.Id ? card : view);
		string name = view.name;
		view.name = "TappedCard";
		string output = Run("tap TappedCard");
		view.name = name;
		return output;
	}

	/// <summary>A forfeited battle leads to the defeat screen, whose share button
	/// hands its message to the share stand-in; in the next run the lich killed (at difficulty 1)
	/// says its dying words and leads through the victory beer to the victory screen. Each shows
	/// the gems earned with the multiplier and the deck, saves one local score and erases the run;
	/// closing adds the gems and returns to the menu, which lists one local score a finished run.</summary>
	[Fact]
	public void DefeatAndVictoryShowGemsAndDeckSaveOneScoreEachAddTheGemsAndReturnToTheMenu()
	{
		StartRun();
		PickLandBefore();
		Run("swipe @monster_encounter right");
		Session.Instance.Gold = 9;
		InDebugDialog("click Forfeit");
		string screen = Screen();
		Assert.Contains("DefeatScreen(Clone)", screen);
		Assert.Contains("FinalScoreText \"3\"", screen);
		Assert.DoesNotContain("MultiplierText", screen);
		Assert.Equal(Session.Instance.Hero.AllCards.Count, Count(screen.Substring(screen.IndexOf("DeckSummaryContainer")), "AbilityCard(Clone)"));
		Assert.Equal(3, Assert.Single(PersistentData.Instance.LocalScores).value);
		Assert.False(Session.Instance.IsSaved);
		Assert.DoesNotContain(Log, l => l.Contains("Check it out!!"));
		Run("click ShareButton");
		Assert.Contains(Log, l => l.StartsWith("Log: Share stand-in: would share \"Check it out!!\""));
		Run("click DefeatScreen(Clone)/CloseButton");
		Assert.Equal(Scenes.MAIN_MENU, Engine.ActiveScene);
		Assert.Equal(3, PersistentData.Instance.Gems);
		Assert.Equal(1, Count(Screen(), "ScoreRowView(Clone)"));

		Run("click StartButton", "tap Warrior");
		DismissSpeech();
		Run("click ConfirmButton");
		PickLandBefore(new FinalBossEncounter { MonsterName = "lich" });
		Session.Instance.DifficultyLevel = 1;
		DismissSpeech();
		InDebugDialog("click AddDevKillButton");
		Assert.Equal(1, Session.Instance.FinalBossDefeated);
		Assert.Contains("Info \"" + Strings.LICH_DYING_MESSAGE + "\"", Screen());
		Run("tap Shade", "click ContinueButton", "click CheersButton");
		int gems = Stats.GemsEarned();
		screen = Screen();
		Assert.Contains("VictoryScreen(Clone)", screen);
		Assert.Contains("FinalScoreText \"" + gems + "\"", screen);
		Assert.Contains("MultiplierText \"1.4x\"", screen);
		Assert.Equal(Session.Instance.Hero.AllCards.Count, Count(screen.Substring(screen.IndexOf("DeckSummaryContainer")), "AbilityCard(Clone)"));
		Assert.Equal(2, PersistentData.Instance.LocalScores.Count);
		Assert.Equal(gems, PersistentData.Instance.LocalScores[0].value);
		Assert.False(Session.Instance.IsSaved);
		Run("click VictoryScreen(Clone)/CloseButton");
		Assert.Equal(Scenes.MAIN_MENU, Engine.ActiveScene);
		Assert.Equal(3 + gems, PersistentData.Instance.Gems);
		Assert.Equal(2, Count(Screen(), "ScoreRowView(Clone)"));
		Assert.Empty(Exceptions);
	}

	/// <summary>A boon shows its two offers, an impossible one replaced (the shop without
	/// gold by the temple, the potion at full health by the temple); swiping picks one, which
	/// begins: the potion heals fully and refills spell charges, training gives 2 XP on floor 0.</summary>
	[Fact]
	public void ABoonReplacesAnImpossibleOfferAndBeginsThePickedPotionOrTraining()
	{
		StartRun("Mage");
		Hero hero = Session.Instance.Hero;
		hero.Hp.Set(3);
		var fireball = (Spell)hero.AllCards.First(card => card is Spell);
		fireball.Charges.Set(0);
		PickLandBefore(new OfferedBoons(new PotionEncounter(), new ShopEncounter()), new OfferedBoons(new PotionEncounter(), new TrainingEncounter()));
		AssertOffers(Strings.POTION_TITLE, Strings.ENCOUNTER_TEMPLE);

		Assert.Contains(Strings.FULLY_HEALED, Run("swipe boon_selector left"));
		Assert.True(hero.Hp.IsMax);
		Assert.Equal(fireball.Charges.Max, fireball.Charges.Current);
		AssertOffers(Strings.ENCOUNTER_TRAIN_TITLE, Strings.ENCOUNTER_TEMPLE);

		Run("swipe boon_selector left");
		Assert.Equal(1, hero.Level);
		Assert.Equal(0, Session.Instance.Xp.Current);
		Assert.Contains("LevelUpDialog", Screen());
		Assert.Empty(Exceptions);
	}

	/// <summary>The shop shows a bundle's three cards, each priced by its level; buying
	/// one takes its price and puts the card in the deck; without the gold a card is refused;
	/// closing the shop finishes the encounter and the next one begins.</summary>
	[Fact]
	public void TheShopSellsItsCardsAtTheirLevelsPriceRefusesWithoutGoldAndClosingGoesOn()
	{
		StartRun();
		PickLandBefore(new ShopEncounter());
		var folio = UnityEngine.Object.FindObjectOfType<ShopFolio>();
		string screen = Screen();
		var cards = new List<AbilityData>();
		for (int i = 0; i < 3; i++)
		{
			folio.Cards[i].name = "ShopCard" + i;
			cards.Add(folio.Cards[i].GetComponent<AbilityCard>().Data);
			Assert.Matches("PriceAnchors" + i + "\\n *ShopSticker\\(Clone\\)\\n *Cost \"" + Stats.ShopGoldCostForCardLevel(cards[i].Level) + "\\$\"", screen);
			Assert.Equal(folio.Bundle.Cards[i].Identifier, cards[i].Identifier);
		}
		int price = Stats.ShopGoldCostForCardLevel(cards[0].Level);
		BattleApp.Instance.UpdateGold(price);

		Assert.Contains("ActionButton [button] \"" + Strings.ACTION_BUY + " / " + price + "$\"", Screen("tap ShopCard0"));
		Run("click ActionButton");
		Assert.Contains(cards[0], Session.Instance.Hero.Deck.Cards);
		Assert.Equal(0, Session.Instance.Gold);
		Assert.Contains("PlayerGoldText \"$0\"", Screen());

		Assert.Contains(Strings.NOT_ENOUGH_GOLD, Run("tap ShopCard1"));
		Assert.DoesNotContain("SelectCardDialog", Screen());
		Assert.DoesNotContain(cards[1], Session.Instance.Hero.AllCards);

		screen = Screen("click ShopFolio(Clone)/CloseButton");
		Assert.DoesNotContain("ShopFolio", screen);
		Assert.Contains("@monster_encounter", screen);
		Assert.Empty(Exceptions);
	}

	/// <summary>The blacksmith's deck view prices each card that can still be upgraded; an
	/// upgrade raises the card's level and takes its price, again and again, and is refused for a
	/// card that can't be upgraded, one at level 2, or without the gold, scrolling left on. The
	/// free upgrade refuses the same way, raises one card for nothing and ends. The temple removes
	/// cards for its rising price (0, then 5).</summary>
	[Fact]
	public void TheBlacksmithUpgradesForGoldTheFreeUpgradeOnceAndTheTempleRemovesForItsRisingPrice()
	{
		StartRun();
		Hero hero = Session.Instance.Hero;
		var krumit = Card("Krumit", hero);
		hero.Deck.AddCard(krumit);
		var slashes = hero.AllCards.Where(card => card.Identifier == "Slash").ToList();
		var block = hero.AllCards.First(card => card.Identifier == "Block");
		var kick = hero.AllCards.First(card => card.Identifier == "Kick");
		slashes[1].Level = 2;
		Session.Instance.Gold = 25;
		PickLandBefore(new UpgradeEncounter(), new FreeUpgradeEncounter(), new TempleEncounter());

		string screen = Screen();
		Assert.Equal(hero.AllCards.Count - 2, Count(screen, "price_sticker"));
		Assert.Equal(hero.AllCards.Count - 2, Count(screen, "CostText \"10<size='60'>$</size>\""));
		Assert.Contains(Strings.CANT_UPGRADE, TapCard(krumit));
		Assert.Contains(Strings.CARD_LEVEL_MAXED, TapCard(slashes[1]));
		Assert.DoesNotContain("SelectCardDialog", Screen());
		Assert.True(ShowDeckView.Instance.IsScrollEnabled);
		foreach (int price in new[] { 10, 15 })
		{
			TapCard(slashes[0]);
			Assert.Contains("ActionButton [button] \"" + Strings.ACTION_UPGRADE + " / " + price + "$\"", Screen());
			Run("click ActionButton");
		}
		Assert.Equal(2, slashes[0].Level);
		Assert.Equal(hero.AllCards.Count - 3, Count(Screen(), "price_sticker"));
		Assert.Equal(0, Session.Instance.Gold);
		Assert.Contains(Strings.NOT_ENOUGH_GOLD, TapCard(kick));
		Assert.Equal(0, kick.Level);
		Assert.True(ShowDeckView.Instance.IsScrollEnabled);

		Assert.Contains("Title \"" + Strings.FREE_UPGRADE_TITLE + "\"", Screen("click #show_deck_view/CancelButton"));
		Assert.Contains(Strings.CANT_UPGRADE, TapCard(krumit));
		Assert.True(ShowDeckView.Instance.IsScrollEnabled);
		TapCard(block);
		Run("click ActionButton");
		Assert.Equal(1, block.Level);
		Assert.Equal(0, Session.Instance.Gold);

		Assert.Contains("Title \"" + Strings.ACTION_DIALOG_TEMPLE_TITLE + "\"", Screen());
		Assert.Contains("CostText \"0<size='60'>$</size>\"", Screen());
		TapCard(kick);
		Run("click ActionButton");
		Assert.DoesNotContain(kick, hero.AllCards);
		Assert.Contains("CostText \"5<size='60'>$</size>\"", Screen());
		Assert.Contains(Strings.NOT_ENOUGH_GOLD, TapCard(block));
		BattleApp.Instance.UpdateGold(5);
		TapCard(block);
		Run("click ActionButton");
		Assert.DoesNotContain(block, hero.AllCards);
		Assert.Equal(0, Session.Instance.Gold);
		Assert.Contains("@monster_encounter", Screen("click #show_deck_view/CancelButton"));
		Assert.Empty(Exceptions);
	}

	/// <summary>Three taps open the treasure chest, which pays 5 gold; each of its three
	/// cards is taken into the deck or left; then the chest closes and the next encounter, coins,
	/// pays the 4 gold its card tells on floor 0.</summary>
	[Fact]
	public void TheChestOpensOnTheThirdTapPaysAndEachCardIsTakenOrLeftThenCoinsPayWhatTheCardSays()
	{
		StartRun();
		var coins = new CoinEncounter();
		Assert.Equal(string.Format(Strings.ENCOUNTER_COIN_ACTION, 4), coins.EncounterAction);
		PickLandBefore(new TreasureEncounter(), coins);
		Run("tap Shade(Clone)", "tap Shade(Clone)");
		Assert.Equal(0, Session.Instance.Gold);
		Assert.DoesNotContain("TakeButton", Screen());
		Run("tap Shade(Clone)");
		Assert.Equal(5, Session.Instance.Gold);

		var deck = Session.Instance.Hero.AllCards.Select(card => card.Title).ToList();
		foreach (string button in new[] { "TakeButton", "CancelButton", "TakeButton" })
		{
			string title = Regex.Match(Screen(), "layer_close\\n(?:.*\\n)*? *AbilityCard\\(Clone\\) \\[tap\\] \\[swipe\\]\\n *Title \"(.*)\"").Groups[1].Value;
			if (button == "TakeButton")
				deck.Add(title);
			Run("click TreasureEncounterButtons(Clone)/" + button);
			Assert.Equal(deck.OrderBy(t => t), Session.Instance.Hero.AllCards.Select(card => card.Title).OrderBy(t => t));
		}
		Assert.DoesNotContain("TreasureEncounterButtons", Screen());
		Assert.Equal(9, Session.Instance.Gold);
		Assert.Contains("@monster_encounter", Screen());
		Assert.Empty(Exceptions);
	}
}
