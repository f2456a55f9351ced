/*
 * Puts a poison effect on the current target, with its strength taken from the card's level.
 */
using System;
using UnityEngine;

/// <summary>
/// Poisons the current target, like PoisonDaggerEffect.
/// </summary>
[Serializable]
public class SpiderBiteEffect : BaseEffect
{
	/// <summary>
	/// Poison amount for each level from 0 to 2.
	/// </summary>
	private int[] _poison = { 3, 4, 6 };

	public override void Apply()
	{
		// Passes this effect and the card along with the amount.
		BattleApp.Instance.CurrentTarget.ApplyEffect(new PoisonedEffect(_poison[Ability.Level], this, Ability));
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_SPIDERBITE_DESCRIPTION, _poison[level]);
	}
}
