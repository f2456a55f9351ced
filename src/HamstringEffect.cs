/*
 * A debuff that lowers its unit's speed by Amount for its Duration.
 */
using System;
using UnityEngine;


[Serializable]
public class HamstringEffect : BaseEffect
{
	public int Amount;

	public HamstringEffect(int amount, int duration, BaseEffect parent, AbilityData ability)
	{
		Amount = amount;
		Duration = duration;
		Ability = ability;
		ParentEffect = parent;
	}

	public override bool IsBuff
	{
		get { return false; }
	}

	public override int BonusSpeed()
	{
        return -Amount;
    }

    public override void Merge(BaseEffect effect)
    {
        // Merging adds the amounts and keeps Duration, then calls SyncView so the display updates.
        // Two hamstrings give 2 less speed.
        Amount += (effect as HamstringEffect).Amount;

        SyncView();
    }

    public override string EffectName()
    {
        // The name includes Duration, while the description shows both Amount and Duration.
        return string.Format(Strings.EFFECT_SLOW, Duration);
    }

    public override string CustomDescription()
    {
        return string.Format(Strings.BUFF_SLOW, Amount, Duration);
    }
}
