/*
 * Applies a BleedBuff of 2, 3 or 4 depending on level to the current target, then calls
 * AddTime(1). It deals no direct damage.
 */
using System;
using UnityEngine;

[Serializable]
public class HemorrhageEffect : BaseEffect
{

    private int[] _bleedAmount = {2, 3, 4};

	public HemorrhageEffect()
	{
	}

	public override void Apply()
	{
	    BattleApp.Instance.CurrentTarget.ApplyEffect(new BleedBuff(_bleedAmount[Ability.Level], this, Ability));
        BattleApp.Instance.AddTime(1);
    }

	public override string DescriptionForLevel(int level)
	{
        return string.Format(Strings.CARD_HEMORRHAGE_DESCRIPTION, _bleedAmount[level]);
	}
}
