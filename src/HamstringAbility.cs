/*
 * Deals physical damage that grows linearly with level, then applies a HamstringEffect with amount
 * 1 and duration 1 to the current target.
 */
using System;
using UnityEngine;

[Serializable]
public class HamstringAbility : BaseEffect
{
    private int _baseDamage = 1;
    private int _bonusDamagePerLevel = 2;

    public HamstringAbility()
    {

    }

    public override void Apply()
    {
        BattleApp.Instance.ResolveDamage(DamageForLevel(Ability.Level), BattleApp.Instance.CurrentPlayer,
            BattleApp.Instance.CurrentTarget, DamageType.Physical);

        BattleApp.Instance.CurrentTarget.ApplyEffect(new HamstringEffect(1,1, this, Ability));

    }

    public override string DescriptionForLevel(int level)
    {
        return string.Format(Strings.CARD_HAMSTRING_DESCRIPTION, DamageForLevel(level));
    }

    public int DamageForLevel(int level)
    {
        // Example: level 0 gives 1 damage and level 2 gives 1 + 2 * 2 = 5. Nothing here puts an
        // upper limit on the level.
        return _baseDamage + _bonusDamagePerLevel * level;
    }

}
