/*
 * A card effect that only supplies a fixed description and does not override Apply.
 */
using System;
using UnityEngine;

[Serializable]
public class Krumit : BaseEffect
{
	public Krumit()
	{
	}

	public override string DescriptionForLevel(int level)
	{
		return Strings.CARD_KRUMIT_DESCRIPTION;
	}
}
