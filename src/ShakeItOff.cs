/*
 * Card effect that adds 1 time and removes up to level + 1 debuffs from the owner. Debuffs are
 * effects whose IsBuff is false, taken in EffectsRef order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ShakeItOff : BaseEffect {

    public override void Apply() {
        BattleApp.Instance.AddTime(1);
        int count = Ability.Level + 1;
        // The effects are collected first and removed afterwards, so EffectsRef is not changed
        // during the foreach.
        List<BaseEffect> effectToRemove = new List<BaseEffect>();
        foreach(var effect in Ability.Owner.EffectsRef) {
            if (!effect.IsBuff) {
                effectToRemove.Add(effect);
                count--;
            }
            // Stops the scan as soon as enough debuffs are collected; at level 0 it stops after
            // the first.
            if (count == 0) {
                break;
            }
        }

        foreach(var effect in effectToRemove) {
            Ability.Owner.RemoveEffect(effect);
        }
    }

	public override string DescriptionForLevel(int level) {
		return string.Format(Strings.CARD_SHAKE_IT_OFF_DESCRIPTION, level + 1, level == 0 ? Strings.DEBUFF_SINGULAR : Strings.DEBUFF_PLURAL);
	}
}
