/*
 * Deals physical damage and then heals the current player. Both values grow linearly with level
 * from public base and per-level fields.
 */
using System;
using UnityEngine;

[Serializable]
public class HolyStrikeEffect : BaseEffect
{
    public int BaseDamage = 4;
    public int BaseHealing = 2;

    public int DamagePerLevel = 1;
    public int HealingPerLevel = 2;

    public HolyStrikeEffect ()
	{
	}

    public int TotalDamage(int level)
    {
        // Example: level 2 gives 4 + 1 * 2 = 6 damage. TotalHealing gives 2 + 2 * 2 = 6. Neither
        // formula limits the level.
        return BaseDamage + DamagePerLevel * level;
    }

    public int TotalHealing(int level)
    {
        return BaseHealing + HealingPerLevel * level;
    }

    public override void Apply()
	{
		BattleApp.Instance.ResolveDamage(TotalDamage(Ability.Level), BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Physical);
	    Actions.Heal(BattleApp.Instance.CurrentPlayer, TotalHealing(Ability.Level));
    }

    public override string DescriptionForLevel(int level)
    {
		return string.Format(Strings.CARD_HOLY_STRIKE_DESCRIPTION, TotalDamage(level), TotalHealing(level));
	}
}
