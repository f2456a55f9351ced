/*
 * Heals the current player by 4, 8 or 15 depending on level. At full HP it skips the heal and
 * calls AddTime(1) instead, like GreaterHeal but without removing debuffs.
 */
using System;
using UnityEngine;

[Serializable]
public class HealEffect : BaseEffect
{

    private int[] _healAmount = { 4, 8, 15 };

	public HealEffect()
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
	}

    public override string DescriptionForLevel(int level)
    {
		return string.Format(Strings.CARD_HEAL_DESCRIPTION, _healAmount[level]);
	}
}
