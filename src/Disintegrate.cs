/*
 * Deals damage of the ability's own damage type, then removes the first of the target's equipped
 * items, if it has any.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Disintegrate : BaseEffect
{
	int[] _damage = { 4, 7, 10 };

	public Disintegrate()
	{
	}

	public override void Apply()
	{
		BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, Ability.DamageType);

		List<BaseEffect> items = BattleApp.Instance.CurrentTarget.EquippedItems;

		// With no equipped items, only the damage happens.
		if(items.Count > 0)
        {
			BattleApp.Instance.CurrentTarget.RemoveEffect(items[0]);
        }
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_DISINTEGRATE_DESCRIPTION, _damage[level]);
	}

}
