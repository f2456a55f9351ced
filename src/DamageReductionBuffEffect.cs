/*
 * Reduces damage taken by Amount through BonusDamageReduction. It starts with Duration 1, and its
 * name shows that duration.
 */
using System;
using UnityEngine;

[System.Serializable]
public class DamageReductionBuffEffect : BaseEffect
{
	public int Amount;

	public DamageReductionBuffEffect(int amount, BaseEffect parentEffect, AbilityData ability)
	{
		Amount = amount;
		ParentEffect = parentEffect;
		Ability = ability;

		Duration = 1;
	}

	public override int BonusDamageReduction()
	{
		return Amount;
	}

	public override string SpriteName
	{
		get
		{
			return Sprites.CARD_IRON_SKIN;
		}
	}

	public override string EffectName()
	{
		return string.Format(Strings.DAMAGE_REDUCTION, Duration);
	}

	public override void Merge(BaseEffect effect)
	{
		// Merging sums the amounts but keeps the existing duration, then refreshes the view. For
		// example, 3 merged with 5 shows 8.
		Amount = Amount + ((DamageReductionBuffEffect)effect).Amount;
		SyncView();
	}

	public override string BuffRepresentation
	{
		get
		{
			return Amount + string.Empty;
		}
	}
}
