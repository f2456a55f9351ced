/*
 * Deals fire damage to the current target, then lowers the target's stamina. Example: level 1
 * deals 9 damage and takes 2 stamina.
 */
using System;
using UnityEngine;

[Serializable]
public class InfernoEffect : BaseEffect
{

    private int[] _damage = { 6, 9, 13 };
    private int[] _staminaReduction = { 1, 2, 3 };
    public InfernoEffect()
	{
	}

	public override void Apply()
	{
		BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer,
		    BattleApp.Instance.CurrentTarget, DamageType.Fire);

	    BattleApp.Instance.CurrentTarget.Stamina.Update(-_staminaReduction[Ability.Level]);
    }

    public override string DescriptionForLevel(int level)
    {
		return string.Format(Strings.CARD_INFERNO_DESCRIPTION, _damage[level], _staminaReduction[level]);
	}
}
