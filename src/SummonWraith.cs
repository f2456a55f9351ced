using System;
using UnityEngine;

/// <summary>
/// Puts Wraith minions of this card's level into the target's deck, like ArmyOfTheDead.
/// </summary>
[Serializable]
public class SummonWraith : BaseEffect
{
	private int[] _numberOfWraiths = { 1, 2, 2 };

	public override void Apply()
	{
		SummonSkeleton.Summon("Wraith", _numberOfWraiths[Ability.Level], Ability.Level);
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_SUMMON_WRAITH_DESCRIPTION, _numberOfWraiths[level]);
	}
}
