/*
 * If the target has any enemy minions, heals the current player and removes one minion. Otherwise
 * it only adds one time unit.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Devour : BaseEffect
{
	int[] _health = { 4, 6, 8 };

	public Devour()
	{
	}

	public override void Apply()
	{
		if(BattleApp.Instance.CurrentTarget.EnemyMinionCount > 0)
        {
			Actions.Heal(BattleApp.Instance.CurrentPlayer, _health[Ability.Level]);
			BattleApp.Instance.CurrentTarget.RemoveMinion();
        }
		else
        {
			BattleApp.Instance.AddTime(1);
        }
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_DEVOUR_DESCRIPTION, _health[level]);
	}
}
