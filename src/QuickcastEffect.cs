/*
 * Card effect that finds the first Spell in the current player's discard pile. It refills that
 * Spell's charges and inserts it at index 0 of the deck.
 */
using System;
using UnityEngine;

[Serializable]
public class QuickcastEffect : BaseEffect{

    /// <summary>
    /// Only DescriptionForLevel reads these values; Apply does not.
    /// </summary>
    int[] _manaGained = new int[] { 3, 5, 8, 11, 15 };

    public override void Apply() {
        AbilityData cardToInclude = null;
        foreach (AbilityData card in BattleApp.Instance.CurrentPlayer.Discard.Cards) {
            if (card is Spell) {
                (card as Spell).Charges.SetToMax();
                cardToInclude = card;
                BattleApp.Instance.CurrentPlayer.Deck.InsertCard(0, card);
                break;
            }
        }

        // Removal comes after the loop, so Discard is not changed while it is being enumerated.
        BattleApp.Instance.CurrentPlayer.Discard.RemoveCard(cardToInclude);
    }

    public override string DescriptionForLevel(int level) {
        return string.Format(Strings.CARD_QUICK_CAST_DESCRIPTION, _manaGained[level]);
    }
}
