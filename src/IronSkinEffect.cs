/*
 * Gives the card's owner a DamageReductionBuffEffect equal to Amount plus one per level.
 */
using System;
using UnityEngine;

[Serializable]
public class IronSkinEffect : BaseEffect
{

	public int Amount;
    private int _bonusPerLevel = 1;
    
    public IronSkinEffect()
	{
	}

	public override void Apply()
	{

        BaseEffect effect = new DamageReductionBuffEffect(TotalAmount(Ability.Level), this, Ability );
	    Ability.Owner.ApplyEffect(effect);
	}

    public override string DescriptionForLevel(int level)
    {
        return string.Format(Strings.CARD_IRONSKIN_DESCRIPTION, TotalAmount(level));
	}

    public int TotalAmount(int level)
    {
        // Amount is 0 unless it is set, so level 2 gives 0 + 1 * 2 = 2.
        return Amount + _bonusPerLevel * level;
    }
}
