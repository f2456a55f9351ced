using System;
using UnityEngine;

/// <summary>
/// Drains health: dark damage to the target and the same amount healed to the caster.
/// </summary>
[Serializable]
public class SoulLink : BaseEffect
{
	private int[] _amount = { 3, 4, 6 };

	public override void Apply()
	{
		BattleApp.Instance.ResolveDamage(_amount[Ability.Level], BattleApp.Instance.CurrentPlayer,
			BattleApp.Instance.CurrentTarget, DamageType.Dark);
		Actions.Heal(BattleApp.Instance.CurrentPlayer, _amount[Ability.Level]);
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_SOULLINK_DESCRIPTION, _amount[level]);
	}
}
