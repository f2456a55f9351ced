/*
 * Adds one token to the DoomTracker and one time unit. The description is the same at every level.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Doom : BaseEffect
{
	public Doom()
	{
	}


	public override void Apply()
    {
		DoomTracker.Instance.AddToken();
		BattleApp.Instance.AddTime(1);
    }

   public override string DescriptionForLevel(int level)
	{
		return Strings.CARD_DOOM_DESCRIPTION;	
	}
}
