/*
 * Deals physical damage from the current player to the current target, looked up by the card's
 * level.
 */
using System;
using UnityEngine;

/// <summary>
/// The starter attack every hero begins with.
/// </summary>
[Serializable]
public class SlashEffect : BaseEffect
{
	/// <summary>
	/// One entry for each level from 0 to 2; level 2 deals 8.
	/// </summary>
	private int[] _damage = { 4, 6, 8 };

	public override void Apply()
	{
		BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Physical);
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_SLASH_DESCRIPTION, _damage[level]);
	}
}
