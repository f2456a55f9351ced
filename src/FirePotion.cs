/*
 * A potion that deals a fixed 8 fire damage from the current player to the current target. The
 * level plays no part in the damage or the description.
 */
using System;
using UnityEngine;

[Serializable]
public class FirePotion : Potion
{

	public FirePotion()
	{
	}

	public override void Apply()
	{
		BattleApp.Instance.ResolveDamage(8, BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Fire);
	}

    public override string DescriptionForLevel(int level)
    {
		return Strings.CARD_FIRE_POTION_DESCRIPTION;
    }
}
