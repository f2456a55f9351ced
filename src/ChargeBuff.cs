/*
 * A buff that removes itself as soon as it is notified it was applied. It reports a damage
 * multiplier of 1.0 and shows no stack text.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ChargeBuff : BaseEffect
{
	public ChargeBuff(BaseEffect parentEffect, AbilityData ability)
	{
		ParentEffect = parentEffect;
		Ability = ability;
		Duration = 99;
    }

    public override float DamageMultiplier
    {
        get
        {
			return 1.0f;
        }
    }

	public override void NotifyApplied()
	{
		AttachedUnit.RemoveEffect(this);
	}

	public override string BuffRepresentation 
	{
		get 
		{
			return string.Empty;
		}
	}
}
