/*
 * A potion that heals the current player by a fixed 30, whatever the level.
 */
using System;
using UnityEngine;

[Serializable]
public class HealthPotion : Potion
{

	public HealthPotion()
	{
	}

	public override void Apply()
	{
		Actions.Heal(BattleApp.Instance.CurrentPlayer, 30);
	}

    public override string DescriptionForLevel(int level)
    {
		return Strings.CARD_HEALTH_POTION_DESCRIPTION;
    }
}
