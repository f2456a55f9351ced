/*
 * Gives the current player an IcyTouchBuff. The level changes neither the buff nor the
 * description.
 */
using System;
using UnityEngine;

[Serializable]
public class IcyTouchEffect : BaseEffect
{

    public IcyTouchEffect()
    {
    }

    public override void Apply()
	{
	    BattleApp.Instance.CurrentPlayer.ApplyEffect(new IcyTouchBuff(Ability, this));
    }

    public override string DescriptionForLevel(int level)
    {
		return Strings.CARD_ICY_TOUCH_DESCRIPTION;
	}
}
