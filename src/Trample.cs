/*
 * Deals heavy physical damage from the current player to the current target, by card level.
 */
using System;
using UnityEngine;

/// <summary>
/// Heavy beast attack.
/// </summary>
[Serializable]
public class Trample : BaseEffect
{
	/// <summary>
	/// Level 0 deals 7 and level 2 deals 13.
	/// </summary>
	private int[] _damage = { 7, 10, 13 };

	public override void Apply()
	{
		BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Physical);
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_TRAMPLE_DESCRIPTION, _damage[level]);
	}
}
