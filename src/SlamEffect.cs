/*
 * Deals physical damage from the current player to the current target, sized by the card's level.
 */
using System;
using UnityEngine;

/// <summary>
/// Basic blunt hit.
/// </summary>
[Serializable]
public class SlamEffect : BaseEffect
{
	/// <summary>
	/// The index is the level, 0 to 2; level 1 deals 5.
	/// </summary>
	private int[] _damage = { 3, 5, 7 };

	public override void Apply()
	{
		BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Physical);
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_SLAM_DESCRIPTION, _damage[level]);
	}
}
