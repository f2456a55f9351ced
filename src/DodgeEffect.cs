/*
 * Applies a DodgeBuff of 20, 30 or 50 percent by level, with Duration 1, to the ability's owner.
 */
using System;
using UnityEngine;

[System.Serializable]
public class DodgeEffect : BaseEffect
{
	int[] _dodge = { 20, 30, 50 };

	public DodgeEffect()
	{
	}

	public override void Apply()
	{
		DodgeBuff dodgeBuff = new DodgeBuff(_dodge[Ability.Level], 1, this, Ability);
		Ability.Owner.ApplyEffect(dodgeBuff);
	}

	public override string DescriptionForLevel(int level)
    {
		return string.Format(Strings.CARD_DODGE_DESCRIPTION,_dodge[level]);
    }
}
