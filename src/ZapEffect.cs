/*
 * Deals level-scaled DamageType.Wind damage from the current player to the current target; damage
 * and description both index _damage by level, so only levels 0 to 2 have a value.
 */
using System;
using UnityEngine;

/// <summary>
/// Lightning damage spell.
/// </summary>
[Serializable]
public class ZapEffect : BaseEffect
{
	private int[] _damage = { 4, 6, 9 };

	public override void Apply()
	{
		BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Wind);
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_ZAP_DESCRIPTION, _damage[level]);
	}
}
