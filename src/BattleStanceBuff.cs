/*
 * Grants a fixed attack-damage bonus and removes itself as soon as AfterCardPlayed reports a card
 * that is a Spell. Its text falls back to the parent effect, and no counter is shown on its icon.
 */
using UnityEngine;

public class BattleStanceBuff : BaseEffect
{
    private int _bonusDamage;

    public BattleStanceBuff(int bonusDamage, AbilityData ability, BaseEffect parentEffect)
    {
        _bonusDamage = bonusDamage;
        
        Ability = ability;
        ParentEffect = parentEffect;

        Duration = 99;
    }

    public override void AfterCardPlayed(AbilityData data)
    {
        if(data is Spell)
        {
            AttachedUnit.RemoveEffect(this);
        }
    }

    public override int BonusAttackDamage()
    {
        return _bonusDamage;
    }

    public override string EffectName()
    {
        return Strings.CARD_BATTLE_STANCE;
    }

    public override string BuffRepresentation
    {
        get
        {
            return string.Empty;
        }
    }
}
