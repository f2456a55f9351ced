/*
 * Raises its holder's maximum stamina by StaminaBonus. Attaching sets the stamina bonus cap and
 * adds the amount, removal resets the cap to 0, and merging a second copy adds its bonus to the
 * cap.
 */
using UnityEngine;

[System.Serializable]
public class BramblesFortitudeBuff : BaseEffect {
    public int StaminaBonus;

    int _lastAmountAdded;

    public BramblesFortitudeBuff(int amount, BaseEffect parentEffect, AbilityData ability) {
        Duration = 99;
        ParentEffect = parentEffect;
        Ability = ability;
        StaminaBonus = amount;

        // Keeps the construction amount for the stamina added when the buff is attached.
        _lastAmountAdded = amount;
    }

    public override void OnAttachToUnit() {
        AttachedUnit.Stamina.BonusMax = MaxStaminaBonus;
        AttachedUnit.Stamina.Update(_lastAmountAdded);
    }

    public override void OnRemoval() {
        // Sets the cap to 0 outright instead of subtracting this buff's share.
        AttachedUnit.Stamina.BonusMax = 0;
    }

    public override void Merge(BaseEffect effect) {
        StaminaBonus += ((BramblesFortitudeBuff)effect).MaxStaminaBonus;
        AttachedUnit.Stamina.BonusMax = StaminaBonus;

        // On merge, stamina rises by the card's cost, not by the merged bonus.
        AttachedUnit.Stamina.Update(Ability.Cost);
    }

    public override int MaxStaminaBonus {
        get {
            return StaminaBonus;
        }
    }

    public override string EffectName() {
        return Ability.Title;
    }

    public override string BuffRepresentation {
        get {
            return string.Empty;
        }
    }
}
