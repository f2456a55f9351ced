/*
 * Calls AddTime(1) and heals the current player by 2, 4 or 6 depending on Ability.Level. Unlike
 * HealEffect, it heals even when HP is already at maximum.
 */
using System;
using UnityEngine;

[Serializable]
public class FlashHeal : BaseEffect
{

    private int[] _healAmount = { 2, 4, 6};

	public FlashHeal()
	{
	}

	public override void Apply()
	{
        BattleApp.Instance.AddTime(1);
		Actions.Heal(BattleApp.Instance.CurrentPlayer, _healAmount[Ability.Level]);
	}

    public override string DescriptionForLevel(int level)
    {
		return string.Format(Strings.CARD_FLASH_HEAL_DESCRIPTION, _healAmount[level]);
	}
}
