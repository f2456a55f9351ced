/*
 * A debuff that lowers its unit's attack damage by Amount, starting with a one-turn Duration.
 * FearTheReaperEffect checks for it to add bonus damage.
 */
using System;
using UnityEngine;

[Serializable]
public class FrozenBuff : BaseEffect
{
    public int Amount;

    public FrozenBuff(int amount, BaseEffect parentEffect, AbilityData ability)
    {
        Amount = amount;
	    Duration = 1;
	    ParentEffect = parentEffect;
	    Ability = ability;
	}

    public override bool IsBuff { get { return false; } }

    public override int BonusAttackDamage()
    {
        return -Amount;
    }

    public override string BuffRepresentation
    {
        get { return Amount + string.Empty; }
    }

    public override string EffectName()
    {
        return Strings.BUFF_FROZEN;
    }

    public override string CustomDescription()
    {
        return string.Format(Strings.BUFF_FROZEN_DESCRIPTION, Amount);
    }

    public override string SpriteName
    {
        get
        {
            return Sprites.CARD_WINTER_WINDS;
        }
    }

    public override void Merge(BaseEffect effect)
    {
        // Merging adds the amounts together and keeps this buff's Duration. Frozen 2 and then
        // frozen 1 makes attacks deal 3 less.
        Amount += (effect as FrozenBuff).Amount;
    }
}
