using System;
using UnityEngine;

/// <summary>
/// The witch's spell: a strong poison on the current target.
/// </summary>
[Serializable]
public class WitchsBrewEffect : BaseEffect
{
	private int[] _poison = { 5, 7, 9 };

	public override void Apply()
	{
		BattleApp.Instance.CurrentTarget.ApplyEffect(new PoisonedEffect(_poison[Ability.Level], this, Ability));
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_WITCHSBREW_DESCRIPTION, _poison[level]);
	}
}
