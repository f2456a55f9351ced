/*
 * Puts a Beserk buff on the card's owner. Its attack bonus is 2 plus 1 per level, and the card
 * text uses the same formula.
 */
using UnityEngine;

[System.Serializable]
public class BeserkEffect : BaseEffect
{
    private int _damageBonus = 2;
    private int _damageBonusPerLevel = 1;
    
    public override void Apply()
    {
        Ability.Owner.ApplyEffect(new BeserkBuff(TotalBonusDamage(Ability.Level), this, Ability));
    }

    public override string DescriptionForLevel(int level)
    {
        return string.Format(Strings.CARD_BESERK_DESCRIPTION, TotalBonusDamage(level));
    }

    private int TotalBonusDamage(int level)
    {
        // Level 2 gives 2 + 1 * 2 = 4.
        return _damageBonus + (_damageBonusPerLevel * level);
    }
}
