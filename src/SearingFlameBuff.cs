/*
 * Debuff that, for the given duration, removes a fixed amount of stamina from its unit each time
 * AfterCardPlayed is called.
 */
using System;
using UnityEngine;

[Serializable]
public class SearingFlameBuff : BaseEffect {

    int _staminaLoss;

    public SearingFlameBuff(int staminaLoss, int duration, BaseEffect parentEffect, AbilityData ability) {
        _staminaLoss = staminaLoss;
        ParentEffect = parentEffect;
        Ability = ability;
        Duration = duration;
    }

    public override void AfterCardPlayed(AbilityData data) {
        AttachedUnit.Stamina.Update(-_staminaLoss);
    }
}
