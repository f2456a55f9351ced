/*
 * A buff that adds BonusDamage to attacks and removes itself from its unit as soon as attack
 * damage is dealt. Its effect therefore lasts for one damaging attack, whatever the Duration of 99
 * set in the constructor.
 */
using UnityEngine;

public class FocusBuff : BaseEffect
{
    public int BonusDamage;

    public FocusBuff(int bonusDamage, AbilityData ability, BaseEffect parentEffect)
    {
        BonusDamage = bonusDamage;
	    Ability = ability;
	    ParentEffect = parentEffect;

        Duration = 99;
    }

    public override int BonusAttackDamage()
    {
        return BonusDamage;
    }

    public override void OnAttackDamageDealt(int damage)
    {
        AttachedUnit.RemoveEffect(this);
    }

    public override string BuffRepresentation
    {
        get { return BonusDamage.ToString(); }
    }

    public override string CustomDescription()
    {
        return string.Format(Strings.CARD_FOCUSED_DESCRIPTION, BonusDamage);
    }

    public override string EffectName()
    {
        return Strings.CARD_FOCUSED;
    }

    public override void Merge(BaseEffect effect)
    {
        // Stacking adds the bonuses together: casting for 2 and then for 3 makes the next damaging
        // attack +5.
        BonusDamage += (effect as FocusBuff).BonusDamage;
    }
}
