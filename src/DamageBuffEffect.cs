/*
 * Adds a fixed amount to the holder's attack damage through BonusAttackDamage. Duration and Merge
 * are not set here.
 */
using System;
using UnityEngine;

[System.Serializable]
public class DamageBuffEffect : BaseEffect
{
	int _flatDamageIncrease;

	public DamageBuffEffect(int increase, BaseEffect parent, AbilityData ability)
	{
		_flatDamageIncrease = increase;
		ParentEffect = parent;
		Ability = ability;
	}

	public override int BonusAttackDamage()
	{
		return _flatDamageIncrease;
	}
}
