using System;
using UnityEngine;

/// <summary>
/// Marker buff: while present, Unit.ImmuneToBasicAttacks is true. Stacking adds durations.
/// </summary>
[Serializable]
public class ToughHideBuff : BaseEffect
{
	public ToughHideBuff(int duration, BaseEffect parentEffect, AbilityData ability)
	{
		Duration = duration;
		ParentEffect = parentEffect;
		Ability = ability;
	}

	public override string EffectName()
	{
		return Strings.CARD_TOUGH_HIDE;
	}

	public override string CustomDescription()
	{
		return string.Format(Strings.BUFF_TOUGH_HIDE_DESCRIPTION, Duration);
	}
}
