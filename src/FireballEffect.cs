/*
 * Deals fire damage from the current player to the current target, taken from a table indexed by
 * Ability.Level.
 */
using System;
using UnityEngine;

[Serializable]
public class FireballEffect : BaseEffect
{
    /// <summary>
    /// Five entries, so levels 0 to 4 are valid. Example: level 3 deals 16.
    /// </summary>
    private int[] _damage = { 4, 7, 11, 16, 25 };

    public FireballEffect ()
	{
	}

	public override void Apply()
	{
	    BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer,
	        BattleApp.Instance.CurrentTarget, DamageType.Fire);
    }

    public override string DescriptionForLevel(int level)
    {
		return string.Format(Strings.CARD_FIREBALL_DESCRIPTION, _damage[level]);
	}
}
