/*
 * Checks the model classes on their own: Stat's clamping and Updated events, Deck's order and
 * events, copies of cards and monsters, and a session saved and loaded back. xUnit builds a new
 * instance for each test, so the constructor runs GameBoot.Reset before every one. The Game
 * collection keeps these tests from running in parallel with the other classes in that collection,
 * which share the same state.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class CoreModelTests
{
	public CoreModelTests()
	{
		GameBoot.Reset();
	}

	[Fact]
	public void StatClampsToItsMaxAndRaisesUpdated()
	{
		var hp = new Stat(10);
		var seen = new List<int>();
		hp.Updated += value => seen.Add(value);

		hp.Update(-15);
		Assert.Equal(0, hp.Current);
		hp.Update(25);
		Assert.True(hp.IsMax);
		hp.UpdateMax(6);
		Assert.Equal(6, hp.Current);
		hp.UpdateBonusMax(4);
		Assert.Equal(10, hp.Max);
		hp.Update(-1);
		Assert.Equal(0.5f, hp.Percentage);
		hp.SetToMax();
		hp.UpdateBonusMax(0);
		Assert.Equal(6, hp.Current);
		// Each of the seven changes raises Updated once with the current value: -15 clamps 10 to
		// 0, +25 clamps to 10, a max of 6 pulls current to 6, a bonus of 4 leaves it at 6 of 10,
		// -1 gives 5 of 10 (the 0.5 above), SetToMax gives 10, and dropping the bonus clamps back
		// to 6.
		Assert.Equal(new[] { 0, 10, 6, 6, 5, 10, 6 }, seen);
	}

	[Fact]
	public void DeckDrawsFromTheTopAndShufflesInPlace()
	{
		var deck = new Deck<string>();
		var added = new List<string>();
		var drawn = new List<string>();
		deck.CardAdded += card => added.Add(card);
		deck.CardDrawn += card => drawn.Add(card);

		deck.AddCards(new List<string> { "a", "b" });
		// InsertCard at 0 puts the card on top, where DrawCard takes from, while CardAdded still
		// fires in call order, so "top" comes last in added.
		deck.InsertCard(0, "top");
		Assert.Equal(new[] { "top", "a", "b" }, deck.Cards);
		Assert.Equal("top", deck.DrawCard());
		Assert.Equal("a", deck.Cards[0]);
		Assert.Equal(2, deck.TotalCount);
		Assert.Equal(new[] { "a", "b", "top" }, added);
		Assert.Equal(new[] { "top" }, drawn);

		var ordered = Enumerable.Range(0, 40).Select(i => i.ToString()).ToList();
		deck.Empty();
		deck.AddCards(ordered);
		List<string> cards = deck.Cards;
		deck.Shuffle();
		// Shuffle must reorder the existing list, since a caller holding deck.Cards, like cards
		// here, sees the new order through it.
		Assert.Same(cards, deck.Cards);
		// With 40 cards, the chance that a shuffle leaves the order unchanged is 1 in 40!, so this
		// check does not fail by luck in practice.
		Assert.NotEqual(ordered, deck.Cards);
		Assert.Equal(ordered.OrderBy(c => c), deck.Cards.OrderBy(c => c));
	}

	[Fact]
	public void CopiedCardKeepsItsOwnLevelChargesAndEffect()
	{
		var spell = new Spell { Title = "Scorch", Charges = new Stat(2) };
		new Scorch().Attach(spell);

		var copy = (Spell)spell.Copy();
		int levelUpdates = 0;
		copy.LevelUpdated += () => levelUpdates++;
		// Setting the copy's Level raises its LevelUpdated once, and NotifyPlayed spends one of
		// its charges, 2 to 1; the original keeps level 0 and 2 charges.
		copy.Level = 2;
		copy.NotifyPlayed();

		Assert.Equal(0, spell.Level);
		Assert.Equal(2, spell.Charges.Current);
		Assert.Equal(2, copy.Level);
		Assert.Equal(1, copy.Charges.Current);
		Assert.Equal(1, levelUpdates);
		Assert.Equal("Scorch", copy.Title);
		Assert.NotEqual(spell.Id, copy.Id);
		// Each copy gets its own effect, and each effect's Ability points to the card it belongs
		// to, not to the one it was copied from.
		Assert.NotSame(spell.Effect, copy.Effect);
		Assert.Same(copy, copy.Effect.Ability);
		Assert.Same(spell, spell.Effect.Ability);
	}

	[Fact]
	public void CopiedMonsterKeepsItsResistanceAndWeakness()
	{
		var copy = new Monster { Id = "witch", Resistance = DamageType.Fire, Weakness = DamageType.Light }.Copy();
		Assert.Equal((DamageType.Fire, DamageType.Light), (copy.Resistance, copy.Weakness));
	}

	[Fact]
	public void SessionWithHeroAndDecksSavesAndLoadsBack()
	{
		Session session = Session.Instance;
		var hero = new Hero { Name = "Hero", HeroClass = HeroClass.warrior, Hp = new Stat(30) };
		// 30 less 5 leaves 25, the current HP the loaded hero must keep rather than being reset to
		// its max.
		hero.Hp.Update(-5);
		var kick = new AbilityData { Title = "Kick", Identifier = "Kick", SplashColor = new Color(1f, 0.5f, 0f, 1f), Owner = hero };
		new Kick().Attach(kick);
		kick.Level = 1;
		hero.Deck.AddCard(kick);
		hero.Discard.AddCard(new Spell { Title = "Scorch", Charges = new Stat(3), Owner = hero });
		session.Hero = hero;
		session.Gold = 7;
		session.Encounters.AddCards(new List<EncounterCard> { new DecisionEncounter("MerchantsBargain"), new DecisionEncounter("Transmutation") });

		session.Save();
		// Load replaces Session.Instance with a new session, so session still refers to the saved
		// one and every check below reads from loaded.
		session.Load();
		Session loaded = Session.Instance;

		Assert.NotSame(session, loaded);
		Assert.Equal(7, loaded.Gold);
		Assert.Equal(25, loaded.Hero.Hp.Current);
		AbilityData card = loaded.Hero.Deck.Cards.Single();
		Assert.Equal(kick.Id, card.Id);
		Assert.Equal(1, card.Level);
		Assert.Equal(0.5f, card.SplashColor.g);
		// Loading rebuilds the links between objects: the card's effect points at the loaded card,
		// and its owner at the loaded hero.
		Assert.Same(card, card.Effect.Ability);
		Assert.Same(loaded.Hero, card.Owner);
		Assert.Equal(3, ((Spell)loaded.Hero.Discard.Cards[0]).Charges.Current);
		Assert.Equal(new[] { "MerchantsBargain", "Transmutation" }, loaded.Encounters.Cards.Select(e => ((DecisionEncounter)e).Id));
		Assert.NotNull(loaded.Rng);
	}
}
