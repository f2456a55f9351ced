/*
 * Adds a fixed amount to attack damage until a discard is reported while its holder is the current
 * player; at that point it removes itself.
 */
using UnityEngine;

[System.Serializable]
public class BeserkBuff : BaseEffect
{
    private int _amount;

    public BeserkBuff(int amount, BaseEffect parentEffect, AbilityData ability)
    {
        ParentEffect = parentEffect;
        Ability = ability;
        _amount = amount;
        Duration = 99;
    }

    public override int BonusAttackDamage()
    {
        return _amount;
    }

    public override void AfterCardDiscarded(AbilityData discardedCard)
    {
        // Discards reported while another unit is the current player leave the buff in place.
        if (AttachedUnit != BattleApp.Instance.CurrentPlayer)
        {
            return;
        }

        AttachedUnit.RemoveEffect(this);
    }

    /// <summary>
    /// This empty override skips the base countdown, so only a discard ends the buff.
    /// </summary>
    public override void AfterTurn()
    {

    }

    public override string EffectName()
    {
        return Strings.CARD_BESERK;
    }

    public override string BuffRepresentation
    {
        get
        {
            return string.Empty;
        }
    }
}
