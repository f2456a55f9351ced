/*
 * Card effect that adds three Blessing cards to the current player's discard pile and queues an
 * animation for each. Each card is added by a coroutine delayed 0, 0.2 and 0.4 seconds. Healing
 * and stamina on the cards are set by level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Rejuvenate : BaseEffect {

    int[] _healAmount = new int[] { 3, 4, 5 };
    int[] _staminaAmount = new int[] { 2, 3, 4 };

    public override void Apply() {
        for (int i = 0; i < 3; i++) {
            // The coroutines run on CoroutineHandler's instance, so the three cards arrive
            // staggered.
            CoroutineHandler.Instance.StartCoroutine(AddBlessingWithDelay(0.2f * i ));
        }
    }

    IEnumerator AddBlessingWithDelay(float delay) {
        yield return new WaitForSeconds(delay);
        // Ability.Level is read when the coroutine resumes, not when Apply ran.
        var blessing = AbilityFactory.Blessing();
        // The new card takes this ability's owner, and its effect is treated as a Blessing.
        blessing.Owner = Ability.Owner;
        (blessing.Effect as Blessing).HealingAmount = _healAmount[Ability.Level];
        (blessing.Effect as Blessing).StaminaAmount = _staminaAmount[Ability.Level];
        BattleApp.Instance.CurrentPlayer.Discard.AddCard(blessing);
        // Each card's animation gets its own new Guid as a channel.
        Timeline.Instance.QueueAction(new AddSingleCardIntoDeckTask(BattleApp.Instance.CurrentCardAnchor.gameObject, BattleApp.Instance.CurrentPlayer.View.gameObject, blessing).SetChannel(Guid.NewGuid().ToString()));
    }

    public override string DescriptionForLevel(int level) {
        return string.Format(Strings.CARD_REJUVENATE_DESCRIPTION, _staminaAmount[level], _healAmount[level]);
    }
}
