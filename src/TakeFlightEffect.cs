using System;
using UnityEngine;

/// <summary>
/// One-duration dodge on the owner, like DodgeEffect.
/// </summary>
[Serializable]
public class TakeFlightEffect : BaseEffect
{
	private int[] _dodge = { 30, 40, 60 };

	public override void Apply()
	{
		Ability.Owner.ApplyEffect(new DodgeBuff(_dodge[Ability.Level], 1, this, Ability));
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_TAKE_FLIGHT_DESCRIPTION, _dodge[level]);
	}
}
