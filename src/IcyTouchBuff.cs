/*
 * A buff, starting at Duration 1, that freezes the defender by 1 when the ability's owner attacks
 * with a non-spell card.
 */
using UnityEngine;

public class IcyTouchBuff : BaseEffect
{
    public IcyTouchBuff(AbilityData ability, BaseEffect parentEffect)
    {
        Duration = 1;
	    Ability = ability;
	    ParentEffect = parentEffect;
	}

    public override string EffectName()
    {
        return Strings.CARD_ICY_TOUCH;
    }

    public override void Merge(BaseEffect effect)
    {
        Duration += effect.Duration;
    }

    public override void OnAttackTarget(Unit attacker, Unit defender, AbilityData card)
    {
        // Only attacks by the ability's owner count, and spells never trigger it. The new
        // FrozenBuff names ParentEffect as its parent.
        if (attacker == Ability.Owner)
        {
            if (!(card is Spell))
            {
                defender.ApplyEffect(new FrozenBuff(1, ParentEffect, Ability));
            }
        }
    }
}
