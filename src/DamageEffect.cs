/*
 * Deals generic physical damage from the current player to the current target. Amount and
 * DamagePerLevel are public fields set from outside.
 */
using System;
using UnityEngine;

[System.Serializable]
public class DamageEffect : BaseEffect
{
	public int Amount;
	public int DamagePerLevel;

	public DamageEffect()
	{
	}

	public override void Apply()
	{
		BattleApp.Instance.ResolveDamage(CalculateDamage(), BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Physical);
	}

	public override string CustomDescription()
	{
		return string.Format(Strings.CARD_GENERIC_DAMAGE,CalculateDamage());
	}

	/// <summary>
	/// Example: Amount 3 and DamagePerLevel 2 at level 2 give 2 × 2 + 3 = 7.
	/// </summary>
	private int CalculateDamage()
	{
		return (Ability.Level * DamagePerLevel) + Amount;
	}
}
