/*
 * Deals physical damage from the current player to the current target, by card level.
 */
using System;
using UnityEngine;

/// <summary>
/// Cheap blade attack.
/// </summary>
[Serializable]
public class StabEffect : BaseEffect
{
	/// <summary>
	/// Level 0 deals 2 and level 2 deals 5, so the level must stay within 0 to 2.
	/// </summary>
	private int[] _damage = { 2, 3, 5 };

	public override void Apply()
	{
		BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Physical);
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_STAB_DESCRIPTION, _damage[level]);
	}
}
