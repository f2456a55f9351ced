/*
 * A potion that gives the current player a DodgeBuff with the fixed arguments 50 and 1, whatever
 * the level.
 */
using System;
using UnityEngine;

[Serializable]
public class InvisibilityPotion : Potion
{

	public InvisibilityPotion()
	{
	}

	public override void Apply()
	{
        BattleApp.Instance.CurrentPlayer.ApplyEffect(new DodgeBuff(50, 1, this, Ability));
	}

    public override string DescriptionForLevel(int level)
    {
        return Strings.CARD_POTION_INVISIBILITY_DESCRIPTION;
    }
}
