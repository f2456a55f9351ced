/*
 * Gives the holder a percentage chance to avoid attacks through ChanceToAvoidAttack. It is
 * labelled with the dodge sprite and the percentage.
 */
using System;
using UnityEngine;

[System.Serializable]
public class DodgeBuff : BaseEffect
{
	public int DodgePercentage;

	public DodgeBuff(int dodgePercentage, int duration, BaseEffect parentEffect, AbilityData ability)
	{
		DodgePercentage = dodgePercentage;
		Duration = duration;
		ParentEffect = parentEffect;
		Ability = ability;
	}

	public override string SpriteName
	{
		get
		{
			return Sprites.CARD_DODGE;
		}
	}

	public override string EffectName()
	{
		return Strings.CARD_DODGE + " " + DodgePercentage + "%";
	}

	public override string CustomDescription()
	{
		return string.Format(Strings.BUFF_DODGE,DodgePercentage);
	}

	public override int ChanceToAvoidAttack()
	{
		return DodgePercentage;
	}

	public override void Merge(BaseEffect effect)
	{
		// Merging extends Duration but keeps the existing percentage. A 30% buff merged with a 50%
		// one stays at 30% with the durations added.
		Duration += ((DodgeBuff)effect).Duration;
	}
}
