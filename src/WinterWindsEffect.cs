using System;
using UnityEngine;

/// <summary>
/// Freezes the current target: its attacks deal less damage, like the freeze of IceBoltEffect.
/// </summary>
[Serializable]
public class WinterWindsEffect : BaseEffect
{
	private int[] _frozenStacks = { 3, 4, 6 };

	public override void Apply()
	{
		BattleApp.Instance.CurrentTarget.ApplyEffect(new FrozenBuff(_frozenStacks[Ability.Level], this, Ability));
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_WINTER_WINDS_DESCRIPTION, _frozenStacks[level]);
	}
}
