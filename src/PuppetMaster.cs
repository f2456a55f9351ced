/*
 * Card effect that moves one of the current player's minion cards into the target's deck and
 * shuffles that deck. It then queues an animation from the player to the target. With no eligible
 * minion it only adds 1 time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PuppetMaster : BaseEffect {

    public override void Apply() {
        List<AbilityData> elligibleCard = new List<AbilityData>();
        foreach (var card in BattleApp.Instance.CurrentPlayer.AllCards) {
            Debug.Log("Checking if " + card.Title + " is minion");
            // A minion is eligible only if its level is at most this ability's level.
            if (card.IsMinion && card.Level <= Ability.Level) {
                elligibleCard.Add(card);
            }
        }

        if (elligibleCard.Count == 0) {
            BattleApp.Instance.AddTime(1);
            return;
        }

        // Takes the first eligible card in AllCards order.
        var cardToMove = elligibleCard[0];

        // The card is removed from the player before it is put in the target's deck, so it is
        // never in both.
        BattleApp.Instance.CurrentPlayer.RemoveCard(cardToMove);
        BattleApp.Instance.CurrentTarget.Deck.InsertCard(0, cardToMove);
        // Inserting at index 0 and then shuffling leaves the card at a random position.
        BattleApp.Instance.CurrentTarget.Deck.Shuffle();

        Timeline.Instance.QueueAction(new AddSingleCardIntoDeckTask(BattleApp.Instance.CurrentPlayer.View.gameObject, BattleApp.Instance.CurrentTarget.View.gameObject, cardToMove));
    }

    public override string DescriptionForLevel(int level) {
        // The text shows level + 1.
        return string.Format(Strings.CARD_PUPPETMASTER_DESCRIPTION, level + 1);
    }
}
