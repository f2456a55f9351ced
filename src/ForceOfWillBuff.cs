/*
 * A buff whose CostReduction returns _amount and whose ForceCostType is stamina. Duration starts
 * at 99, but NotifyApplied sets it to 0.
 */
using System;
using UnityEngine;

[Serializable]
public class ForceOfWillBuff : BaseEffect
{

    private int _amount;

    public ForceOfWillBuff(int amount, BaseEffect parentEffect, AbilityData ability)
    {
        _amount = amount;
	    Ability = ability;
	    ParentEffect = parentEffect;

        Duration = 99;
    }

    public override int CostReduction()
    {
        return _amount;
    }

    public override CostType ForceCostType() 
    {
        return CostType.Stamina;
    }

    public override string BuffRepresentation
    {
        get { return string.Empty; }
    }

    public override void NotifyApplied()
    {
        Duration = 0;
    }
    
    /// <summary>
    /// This override is empty, so whatever BaseEffect.AfterTurn does is not run for this buff.
    /// </summary>
    public override void AfterTurn() 
    {
    }
}
