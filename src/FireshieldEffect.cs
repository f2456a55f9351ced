/*
 * Gives the card's owner a FireshieldBuff that reflects 1, 2 or 3 fire damage depending on
 * Ability.Level. The buff does the work later, when its holder is attacked.
 */
using System;
using UnityEngine;

[Serializable]
public class FireshieldEffect : BaseEffect
{

    private int[] _damageWhenAttacked = {1,2,3};

    public FireshieldEffect()
    {

    }

    public override void Apply()
    {
        Ability.Owner.ApplyEffect(new FireshieldBuff(_damageWhenAttacked[Ability.Level], Ability, this));
    }

    public override string DescriptionForLevel(int level)
    {
		return string.Format(Strings.CARD_FIRE_SHIELD_DESCRIPTION, _damageWhenAttacked[level]);
    }
}
