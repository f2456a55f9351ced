/*
 * Buff adding a fixed bonus to spell damage that lasts 99 until its unit is healed. At that point
 * OnHealed removes it from the unit.
 */
using UnityEngine;

public class ShadowBurnBuff : BaseEffect {

    private int _bonusDamageAmount;

    public ShadowBurnBuff(int bonusDamage, AbilityData ability, BaseEffect parentEffect) {
        this._bonusDamageAmount = bonusDamage;
        this.Ability = ability;
        this.ParentEffect = parentEffect;
        Duration = 99;
    }

    public override int BonusSpellDamage() {
        return _bonusDamageAmount;
    }

    public override void OnHealed() {
        AttachedUnit.RemoveEffect(this);
    }

    public override string EffectName() {
        return Strings.CARD_SHADOWBURN;
    }

    public override string BuffRepresentation {
        get {
            // Displays an empty string instead of the bonus value.
            return string.Empty;
        }
    }
}
