/*
 * A debuff that lowers its unit's attack damage by a stored amount and starts with Duration 1.
 * When it is removed, it calls Stamina.UpdateMax with the stored restore value.
 */
using System;
using UnityEngine;

[Serializable]
public class HexBuff : BaseEffect
{
    private int _damageReductionAmount;
    private int _maxStaminaReductionAmount;
    private int _maxStaminaRestoreValue;

    public HexBuff(int damageReductionAmount, int maxStaminaReductionAmount, int maxStaminaRestoreValue, BaseEffect parentEffect, AbilityData ability)
    {
        ParentEffect = parentEffect;
	    Ability = ability;

        _damageReductionAmount = damageReductionAmount;
        _maxStaminaReductionAmount = maxStaminaReductionAmount;
        _maxStaminaRestoreValue = maxStaminaRestoreValue;

        Duration = 1;
    }

    public override string CustomDescription()
    {
        return "DEPRECATED";
    }

    public override int BonusAttackDamage()
    {
        return -_damageReductionAmount;
    }

    public override string BuffRepresentation
    {
        get { return Duration.ToString(); }
    }

    public override bool IsBuff { get { return false; } }

    public override string EffectName()
    {
        return Strings.CARD_HEX;
    }

    public override void OnRemoval()
    {
        // The restore value is passed exactly as the constructor received it, so it is up to the
        // creator of the buff to make it match any earlier stamina change.
        AttachedUnit.Stamina.UpdateMax(_maxStaminaRestoreValue);
    }

    public override void Merge(BaseEffect effect)
    {
        // Merging adds one turn and ignores the other buff's amounts, so the reduction set first
        // stays in place.
        Duration++;
    }
}
