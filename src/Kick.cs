/*
 * Deals physical damage, then takes the first card of the target's deck, removes charges from it
 * if it is a Spell and queues a discard task for it.
 */
using System;
using UnityEngine;

[Serializable]
public class Kick : BaseEffect
{

    private int[] _damageDealt = { 3, 5, 7 };
    private int[] _chargesRemoved = { 1, 2, 3 };
    public Kick()
	{
	}

	public override void Apply()
	{
		BattleApp.Instance.ResolveDamage(_damageDealt[Ability.Level], BattleApp.Instance.CurrentPlayer,
		    BattleApp.Instance.CurrentTarget, DamageType.Physical);

        // When the target's deck is empty, only the damage happens.
        if (BattleApp.Instance.CurrentTarget.Deck.Cards.Count > 0)
        {
            var card = BattleApp.Instance.CurrentTarget.Deck.Cards[0];

            // The card leaves the deck here, and the discard is left to the queued
            // DiscardCardDueToAbilityTask. Example: at level 1 a Spell loses 2 charges.
            BattleApp.Instance.CurrentTarget.Deck.RemoveCard(card);

            if (card is Spell)
            {
                (card as Spell).Charges.Update(-_chargesRemoved[Ability.Level]);
            }

            Timeline.Instance.QueueAction(new DiscardCardDueToAbilityTask(BattleApp.Instance.CurrentTarget, card));            
        }
    }

    public override string DescriptionForLevel(int level)
    {
        return string.Format(Strings.CARD_KICK_DESCRIPTION, _damageDealt[level], _chargesRemoved[level]);
    }
}
