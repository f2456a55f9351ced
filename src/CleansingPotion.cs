/*
 * A potion that removes every effect whose IsBuff is false from the current player.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class CleansingPotion : Potion
{

	public CleansingPotion()
	{

	}

	public override void Apply()
	{
		// Debuffs are gathered into a separate list first, so RemoveEffect never changes
		// EffectsRef while the foreach is still enumerating it.
		List<BaseEffect> effects = new List<BaseEffect>();

		foreach(BaseEffect effect in BattleApp.Instance.CurrentPlayer.EffectsRef)
        {
			if (effect.IsBuff == false)
            {
				effects.Add(effect);
            }
        }

		foreach(BaseEffect effect in effects)
        {
			BattleApp.Instance.CurrentPlayer.RemoveEffect(effect);
        }
	}

	public override string DescriptionForLevel(int level)
	{
		return Strings.CARD_POTION_CLEANSING_DESCRIPTION;
	}
}
