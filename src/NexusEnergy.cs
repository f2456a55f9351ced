/*
 * Deals dark damage from the level table (6, 10 or 16) from the current player to the current
 * target, then calls AddTime(-1).
 */
using System;

[Serializable]
public class NexusEnergy : BaseEffect
{
    private int[] _damage = { 6, 10, 16 };

    public override void Apply()
    {
        BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Dark);
        BattleApp.Instance.AddTime(-1);
    }

    public override string DescriptionForLevel(int level)
    {
        return string.Format(Strings.CARD_NEXUS_ENERGY_DESCRIPTION, _damage[level]);
    }
}
