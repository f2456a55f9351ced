/*
 * Heals the current player by 8, 16 or 24 depending on level, then removes each effect in the
 * player's Debuffs. At full HP it calls AddTime(1) and returns without healing or removing
 * anything.
 */
using System;
using UnityEngine;

[Serializable]
public class GreaterHeal : BaseEffect
{

    private int[] _healAmount = { 8, 16, 24 };

	public GreaterHeal()
	{
	}

	public override void Apply()
    {
        if (BattleApp.Instance.CurrentPlayer.Hp.IsMax)
        {
            BattleApp.Instance.AddTime(1);
            return;
        }

        Actions.Heal(BattleApp.Instance.CurrentPlayer, _healAmount[Ability.Level]);

        foreach (var debuff in BattleApp.Instance.CurrentPlayer.Debuffs)
        {
            BattleApp.Instance.CurrentPlayer.RemoveEffect(debuff);
        }
    }

	public override string DescriptionForLevel(int level)
	{
        return string.Format(Strings.CARD_GREATER_HEAL_DESCRIPTION, _healAmount[level]);
	}
}
