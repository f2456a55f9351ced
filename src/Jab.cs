/*
 * Deals physical damage of 3, 6 or 12 depending on level. CostReduction reports the smaller of the
 * card's cost and the current player's stamina.
 */
using System;
using UnityEngine;

[Serializable]
public class Jab : BaseEffect
{
    private int[] _damage = {3, 6, 12};

	public Jab()
	{
	}

	public override void Apply()
	{
	    BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Physical);
    }

    public override string DescriptionForLevel(int level)
    {
		return string.Format(Strings.CARD_JAB_DESCRIPTION, _damage[level], Ability.Cost);
	}

    public override int CostReduction()
    {
        // Example: with cost 3 and 1 stamina the reduction is 1. With 5 stamina it is 3.
        return Mathf.Min(Ability.Cost, BattleApp.Instance.CurrentPlayer.Stamina.Current);
    }

}
