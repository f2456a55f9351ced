/*
 * Deals physical damage, with a bonus when the current player's stamina plus this card's cost is
 * above the target's stamina.
 */
using System;
using UnityEngine;

[Serializable]
public class Intimidate : BaseEffect
{

    private int[] _baseDamage = {3,5,7};
	private int[] _bonusDamage = {2,4,6};
	public Intimidate()
	{
	}

	public override void Apply()
	{
	    BattleApp.Instance.ResolveDamage(TotalDamage, BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget,
	        DamageType.Physical);
    }

	private int TotalDamage
	{
		get
		{
            // Example: at level 0, with 2 stamina, cost 3 and a target at 4, 5 > 4, so damage is 3
            // + 2 = 5. Equal totals give no bonus.
            var bonus = BattleApp.Instance.CurrentPlayer.Stamina.Current + Ability.Cost >
                        BattleApp.Instance.CurrentTarget.Stamina.Current
                ? _bonusDamage[Ability.Level]
                : 0;

			return _baseDamage[Ability.Level] + bonus;
		}
	}

    public override string DescriptionForLevel(int level)
    {

            // The description shows the base and bonus separately, not the current total.
            return string.Format(Strings.CARD_INTIMIDATE_DESCRIPTION, _baseDamage[level], _bonusDamage[level]);
        
	}
}
