/*
 * Deals physical damage equal to a base value plus a per-card bonus multiplied by the number of
 * Skipped entries in the session's current recap.
 */
using System;
using UnityEngine;

[Serializable]
public class FocusedStrike : BaseEffect
{
	private int[] _baseDamage = new[] { 3, 5, 8 };
	private int[] _bonusDamagePerCard = {2, 3, 4};

	public FocusedStrike()
	{
	    
	}

	public override void Apply()
	{
	    BattleApp.Instance.ResolveDamage(TotalDamage(Ability.Level), BattleApp.Instance.CurrentPlayer,
	        BattleApp.Instance.CurrentTarget, DamageType.Physical);
    }

    public override string DescriptionForLevel(int level)
    {
	    // When no battle is running, the description shows only the base and per-card values and
	    // computes no total.
	    if (BattleApp.Instance == null || !BattleApp.Instance.IsBattleGoing)
	    {
		    return string.Format(Strings.CARD_FOCUSED_STRIKE_DESCRIPTION_OOB, _baseDamage[level],
			    _bonusDamagePerCard[level]);
	    }

        return string.Format(Strings.CARD_FOCUSED_STRIKE_DESCRIPTION, TotalDamage(level), _baseDamage[level],
            _bonusDamagePerCard[level]);
    }

    public int TotalDamage(int level)
    {
        // Example: at level 1 with 2 skipped entries, damage is 5 + 3 * 2 = 11.
        return _baseDamage[level] + _bonusDamagePerCard[level] * Session.Instance.CurrentRecap.Skipped.Count;

	}
}
