/*
 * Physical attack dealing 6 plus 3 per level (12 at level 2), after which it calls AddTime(-99).
 */
using System;

[Serializable]
public class MightySwing : BaseEffect
{
    private int _baseDamage = 6;
    private int _bonusDamagePerLevel = 3;

    public override void Apply()
    {
        BattleApp.Instance.ResolveDamage(TotalDamage(Ability.Level), BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Physical);
        BattleApp.Instance.AddTime(-99);
    }

    public override string DescriptionForLevel(int level)
    {
        return string.Format(Strings.CARD_MIGHTY_SWING_DESCRIPTION, TotalDamage(level));
    }

    /// <summary>
    /// Shared by Apply and the description, so the shown damage and the dealt damage agree.
    /// </summary>
    private int TotalDamage(int level)
    {
        return _baseDamage + _bonusDamagePerLevel * level;
    }
}
