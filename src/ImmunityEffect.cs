/*
 * Exposes a damage type through Immunity. The constructor sets no Duration, so it keeps whatever
 * value BaseEffect gives it.
 */
using System;
using UnityEngine;

[Serializable]
public class ImmunityEffect : BaseEffect
{
	private DamageType _immunityType;

    public ImmunityEffect(DamageType immunityType, BaseEffect parent, AbilityData ability)
	{
		_immunityType = immunityType;
		ParentEffect = parent;
	    Ability = ability;

    }

	public override DamageType Immunity { get { return _immunityType; } }
}
