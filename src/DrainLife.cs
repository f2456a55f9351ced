/*
 * Drains the target's stamina. It deals dark damage only if the target's stamina is exactly zero
 * afterward.
 */
using System;
using UnityEngine;

[System.Serializable]
public class DrainLife : BaseEffect
{
	int[] _staminaDrain = { 4, 5, 6 };
	int[] _damageAmount = { 6, 8, 10 };

	public DrainLife()
	{
	}

	public override void Apply()
	{
		Actions.UpdateStamina(BattleApp.Instance.CurrentTarget, -_staminaDrain[Ability.Level]);

		// Checked after the drain. For example, a target with 5 stamina at level 0 (drain 4) keeps
		// 1 and takes no damage.
		if(BattleApp.Instance.CurrentTarget.Stamina.Current == 0)
        {
			BattleApp.Instance.ResolveDamage(_damageAmount[Ability.Level], BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Dark);
        }
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_DRAIN_LIFE_DESCRIPTION, _staminaDrain[level], _damageAmount[level]);	
	}

}
