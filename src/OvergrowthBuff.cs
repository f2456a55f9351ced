/// <summary>
/// Stacking buff that adds its BonusDamage to attack damage through BonusAttackDamage. Merge sums
/// the bonuses and counts how many were combined.
/// </summary>
public class OvergrowthBuff : BaseEffect
{
    public int Stacks;
    public int BonusDamage;
    public OvergrowthBuff(int bonusDamage, AbilityData ability, BaseEffect parentEffect)
    {
        BonusDamage = bonusDamage;
        Ability = ability;
        ParentEffect = parentEffect;
        Duration = 99;
        Stacks = 1;
    }

    public override string BuffRepresentation
    {
        // Shows the total bonus, not the stack count.
        get { return BonusDamage.ToString(); }
    }

    public override string CustomDescription()
    {
        return string.Format(Strings.CARD_OVERGROWTH_BUFF_DESCRIPTION, BonusDamage);
    }

    public override string EffectName()
    {
        return Strings.CARD_OVERGROWTH;
    }

    public override int BonusAttackDamage()
    {
        return BonusDamage;
    }

    public override void Merge(BaseEffect effect)
    {
        // For example, a bonus of 1 merged with 2 gives 3 and Stacks 2.
        BonusDamage += (effect as OvergrowthBuff).BonusDamage;
        Stacks++;
    }
}
