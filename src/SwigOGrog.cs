/*
 * Heals the current player and restores stamina, with both amounts looked up by card level.
 */
using System;
using UnityEngine;

/// <summary>
/// A drink that heals and gives back some stamina.
/// </summary>
[Serializable]
public class SwigOGrog : BaseEffect
{
	private int[] _healAmount = { 5, 8, 12 };
	private int[] _staminaGained = { 2, 3, 4 };

	public override void Apply()
	{
		// Healing comes first, then stamina; level 1 gives 8 health and 3 stamina.
		Actions.Heal(BattleApp.Instance.CurrentPlayer, _healAmount[Ability.Level]);
		Actions.UpdateStamina(BattleApp.Instance.CurrentPlayer, _staminaGained[Ability.Level]);
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_SWIGOGROG_DESCRIPTION, _healAmount[level], _staminaGained[level]);
	}
}
