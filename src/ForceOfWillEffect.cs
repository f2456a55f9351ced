/*
 * Gives the current player a ForceOfWillBuff with a stamina cost reduction of 1, 2, 3, 5 or 7,
 * indexed by Ability.Level, so levels 0 to 4 are valid.
 */
using System;
using UnityEngine;

[Serializable]
public class ForceOfWillEffect : BaseEffect
{

    private int[] _costReduction = new int[] { 1, 2, 3 ,5 ,7};

    public ForceOfWillEffect()
	{
	}

	public override void Apply()
	{
	    BattleApp.Instance.CurrentPlayer.ApplyEffect(new ForceOfWillBuff(_costReduction[Ability.Level], this, Ability));
	}

    public override string DescriptionForLevel(int level)
    {
	    return string.Format(Strings.CARD_FORCE_OF_WILL_DESCRIPTION, _costReduction[level]);
    }
}
