/*
 * Deals fire damage of 2, 4 or 6 by level from the current player to the current target, then adds
 * one time unit.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CharEffect : BaseEffect
{
	public CharEffect()
	{
	}

	public override void Apply()
	{
		BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Fire);
		BattleApp.Instance.AddTime(1);
	}

	public override string DescriptionForLevel(int level)
    {
		return string.Format(Strings.CARD_CHAR_DESCRIPTION, _damage[level]);
    }

	static int[] _damage = { 2, 4, 6 };
}
