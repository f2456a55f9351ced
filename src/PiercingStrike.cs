/*
 * Deals 2 plus 2 per level piercing damage (6 at level 2), calling TakeDamage on the current
 * target directly instead of going through ResolveDamage.
 */
using System;

[Serializable]
public class PiercingStrike : BaseEffect
{
    private int _baseDamage = 2;
    private int _bonusDamagePerLevel = 2;

    public override void Apply()
    {
        BattleApp.Instance.CurrentTarget.TakeDamage(TotalDamage(Ability.Level), DamageType.Piercing);
    }

    public override string DescriptionForLevel(int level)
    {
        return string.Format(Strings.CARD_PIERCING_STRIKE_DESCRIPTION, TotalDamage(level));
    }

    /// <summary>
    /// Used by both Apply and the description, so the shown and dealt damage match.
    /// </summary>
    public int TotalDamage(int level)
    {
        return _baseDamage + level * _bonusDamagePerLevel;
    }
}
