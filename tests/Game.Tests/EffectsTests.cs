/*
 * Plays single cards in the battle BareBattle sets up, with the hero as owner and the goblin as
 * target. Play builds a card, applies its effect and steps frames; DamageDealtBy wraps it to read
 * the monster's HP loss and refill it, so the damage, weakness, equipment and vulnerability checks
 * compare plain numbers. xUnit builds a new instance for each test, so every test starts with a
 * fresh hero and monster. The last test walks AbilityFactory by reflection instead of playing
 * cards.
 */
using System.Linq;
using System.Reflection;
using Xunit;

[Collection("Game")]
public class EffectsTests : BareBattle
{
	/// <summary>
	/// Builds the named card at the given level for owner, or for the hero when owner is null, and
	/// applies its effect directly rather than through a turn. It then steps 150 frames; the tests
	/// read HP, decks and bonuses only after those frames.
	/// </summary>
	AbilityData Play(string name, int level, Unit owner = null)
	{
		var card = GameBoot.Card(name, owner ?? _hero, level);
		card.Effect.Apply();
		Step(150);
		return card;
	}

	int DamageDealtBy(string name, int level)
	{
		int before = _monster.Hp.Current;
		Play(name, level);
		int dealt = before - _monster.Hp.Current;
		// The refill starts each measurement from the monster's 100 HP; effects the card left on
		// the monster, such as a vulnerability, stay.
		_monster.Hp.SetToMax();
		return dealt;
	}

	[Fact]
	public void DamageCardsDealTheirLevelsDamageOfTheirType()
	{
		Assert.Equal(4, DamageDealtBy("Slash", 0));
		Assert.Equal(5, DamageDealtBy("Stab", 2));
		Assert.Equal(5, DamageDealtBy("Slam", 1));
		Assert.Equal(13, DamageDealtBy("Trample", 2));
		Assert.Equal(6, DamageDealtBy("Zap", 1));

		// The monster's weakness doubles only its own type: Smite is Light, Slash is not.
		_monster.Weakness = DamageType.Light;
		Assert.Equal(10, DamageDealtBy("Smite", 0));
		Assert.Equal(4, DamageDealtBy("Slash", 0));

		int deckBefore = _monster.Deck.Cards.Count;
		_monster.Deck.AddCards(new System.Collections.Generic.List<AbilityData> { AbilityFactory.Slash(), AbilityFactory.Slash() });
		// SkullBash at level 2 deals 13 and moves both added Slash cards from the monster's deck
		// to its discard, so the deck is back to deckBefore and the discard, empty in a fresh
		// battle, holds 2.
		Assert.Equal(13, DamageDealtBy("SkullBash", 2));
		Assert.Equal(deckBefore, _monster.Deck.Cards.Count);
		Assert.Equal(2, _monster.Discard.Cards.Count);
	}

	[Fact]
	public void SummonsPutTheirMinionsIntoTheTargetsDeck()
	{
		Play("SummonSkeleton", 1);
		Play("SummonGolem", 0);
		Play("SummonWraith", 2);

		var minions = _monster.Deck.Cards;
		Assert.All(minions, card => Assert.True(card.IsMinion && card.IsDestroyedAfterBattle && !card.Effect.IsPlayable));
		// SummonSkeleton and SummonWraith each put two minions of the card's level into the deck,
		// and SummonGolem one. All go to the target, the monster, so the hero's deck stays empty.
		Assert.Equal(new[] { 1, 1 }, minions.Where(card => card.Effect is Skeleton).Select(card => card.Level));
		Assert.Equal(new[] { 0 }, minions.Where(card => card.Effect is SummonGolem.Golem).Select(card => card.Level));
		Assert.Equal(new[] { 2, 2 }, minions.Where(card => card.Effect is Wraith).Select(card => card.Level));
		Assert.Empty(_hero.Deck.Cards);
	}

	[Fact]
	public void EquipmentGivesItsBonusWhileEquipped()
	{
		Play("Sword", 0);
		Play("Trident", 0);
		Play("Staff", 2);

		// Bonuses add up across items, and the 3 bonus damage makes a level-0 Slash deal 4 + 3 =
		// 7.
		Assert.Equal(3, _hero.BonusDamage);
		Assert.Equal(3, _hero.BonusSpellDamage);
		Assert.Equal(3, _hero.EquippedItems.Count);
		Assert.Equal(4 + 3, DamageDealtBy("Slash", 0));

		// Disintegrate's way of taking an item off: the bonus goes with it.
		_hero.RemoveEffect(_hero.EquippedItems.First(effect => effect is Trident.Buff));
		// Removing the Trident buff drops BonusDamage from 3 to 1, so the Trident gave 2 of the 3.
		Assert.Equal(1, _hero.BonusDamage);
	}

	[Fact]
	public void ToughHideMakesItsUnitImmuneToBasicAttacksForItsTurns()
	{
		Play("ToughHide", 0);
		Assert.True(_hero.ImmuneToBasicAttacks);
		Assert.False(_monster.ImmuneToBasicAttacks);

		// Played in its own turn, a level-0 hide lasts through the opponent's turn and its next.
		_hero.OnEndTurn();
		Assert.True(_hero.ImmuneToBasicAttacks);
		_hero.OnStartTurn();
		_hero.OnEndTurn();
		Assert.False(_hero.ImmuneToBasicAttacks);
	}

	[Fact]
	public void VulnerabilityRaisesTheDamageOfItsType()
	{
		int plain = DamageDealtBy("Fireball", 0);
		Assert.Equal(1, DamageDealtBy("Scorch", 0)); // its own hit comes before its vulnerability
		Assert.True(_monster.HasVulnerability(DamageType.Fire));
		// The refill in DamageDealtBy keeps the vulnerability, so this Fireball hits harder than
		// the first; Slash, which is not Fire, stays at 4.
		Assert.True(DamageDealtBy("Fireball", 0) > plain);
		Assert.Equal(4, DamageDealtBy("Slash", 0));
	}

	[Fact]
	public void ForsakenBlocksAHealForEachChargeAlsoWhenStackedAfterItsLastOne()
	{
		Play("ShadowPact", 0);
		Actions.Heal(_monster, 3);
		// The first pact takes the monster from 100 to 95, and its charge blocks this heal; the
		// next heal goes through, 95 to 98. The second pact, played after that charge is spent,
		// takes 98 to 93 and blocks its heal again.
		Assert.Equal(95, _monster.Hp.Current);
		Actions.Heal(_monster, 3);
		Assert.Equal(98, _monster.Hp.Current);

		Play("ShadowPact", 0);
		Actions.Heal(_monster, 3);
		Assert.Equal(93, _monster.Hp.Current);
	}

	[Fact]
	public void EveryFactoryMethodBuildsThroughAbilityWithName()
	{
		var names = typeof(AbilityFactory).GetMethods(BindingFlags.Public | BindingFlags.Static)
			.Where(m => m.ReturnType == typeof(AbilityData) && m.GetParameters().Length == 0)
			.Select(m => m.Name).ToList();
		// 146 is the count of public static parameterless methods returning AbilityData; adding or
		// removing such a factory method changes it.
		Assert.Equal(146, names.Count);
		foreach (var name in names)
		{
			var card = AbilityFactory.AbilityWithName(name);
			// The method name is the failure message, so a failing card is named.
			Assert.True(card != null && card.Effect != null && card.Effect.Ability == card, name);
			Assert.Equal(name, card.Identifier);
			Assert.NotNull(card.Effect.CustomDescription());
		}
	}
}
