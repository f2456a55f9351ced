/*
 * Adds one time unit, grants stamina to the current player, then applies a ChargeBuff to them.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ChargeEffect : BaseEffect
{
	int _baseStamina = 1;
	int _bonusStaminaPerLevel = 2;

	public ChargeEffect()
	{
	}

	public override void Apply()
	{
		BattleApp.Instance.AddTime(1);
		Actions.UpdateStamina(BattleApp.Instance.CurrentPlayer, TotalStamina(Ability.Level));
		BattleApp.Instance.CurrentPlayer.ApplyEffect(new ChargeBuff(this,Ability));
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_CHARGE_DESCRIPTION, TotalStamina(level));
	}

    /// <summary>
    /// Equals 1 + 2 × level. Level 0 gives 1 and level 2 gives 5. The description uses the same
    /// value.
    /// </summary>
    private int TotalStamina(int level)
    {
		return _baseStamina + _bonusStaminaPerLevel * level;
    }
}
