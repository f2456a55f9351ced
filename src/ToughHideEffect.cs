using System;
using UnityEngine;

/// <summary>
/// Makes the owner immune to basic attacks for a number of turns.
/// </summary>
[Serializable]
public class ToughHideEffect : BaseEffect
{
	private int[] _duration = { 1, 1, 2 };

	public override void Apply()
	{
		Ability.Owner.ApplyEffect(new ToughHideBuff(_duration[Ability.Level], this, Ability));
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_TOUGH_HIDE_DESCRIPTION, _duration[level]);
	}
}
