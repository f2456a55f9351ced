/*
 * Deals 999 fire damage from the current player to the current target in a single resolve.
 */
using System;
using UnityEngine;

[System.Serializable]
public class DeveloperKill : BaseEffect
{
	public DeveloperKill()
	{
	}

	public override void Apply()
	{
		BattleApp.Instance.ResolveDamage(999,BattleApp.Instance.CurrentPlayer,BattleApp.Instance.CurrentTarget,DamageType.Fire);
	}

}
