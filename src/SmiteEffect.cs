/*
 * Casts light damage from the current player at the current target, with the amount looked up by
 * card level.
 */
using System;
using UnityEngine;

/// <summary>
/// Holy damage spell.
/// </summary>
[Serializable]
public class SmiteEffect : BaseEffect
{
	/// <summary>
	/// Level 0 gives 5 and level 2 gives 12.
	/// </summary>
	private int[] _damage = { 5, 8, 12 };

	public override void Apply()
	{
		BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Light);
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_SMITE_DESCRIPTION, _damage[level]);
	}
}
