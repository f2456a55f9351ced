/*
 * Card effect dealing physical damage to the current target, then self-damage to the current
 * player. Both grow linearly with level.
 */
using System;
using UnityEngine;

[Serializable]
public class RecklessStrike : BaseEffect {

    int _baseAmount = 6;
    int _extraDamagePerLevel = 2;

    int _selfDamageAmount = 2;
    int _extraSelfDamage = 1;

    public override void Apply() {
        BattleApp.Instance.ResolveDamage(TotalDamage(Ability.Level), BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Physical);
        // Shows the self-damage as red floating text with a minus sign before the damage is
        // applied.
        Ui.ShowSct(BattleApp.Instance.CurrentPlayer.View.gameObject, Colors.COLOR_SPLASH_RED, "-" + string.Format(Strings.SCT_HEALTH, TotalSelfDamage(Ability.Level)));
        Actions.SelfDamage(BattleApp.Instance.CurrentPlayer, TotalSelfDamage(Ability.Level));
    }

	public override string DescriptionForLevel(int level) {
        return string.Format(Strings.CARD_RECKLESS_STRIKE_DESCRIPTION, TotalDamage(level), TotalSelfDamage(level));
    }

    /// <summary>
    /// Damage is 6 plus 2 per level, so level 1 deals 8.
    /// </summary>
    int TotalDamage(int level) {
        return _baseAmount + level * _extraDamagePerLevel;
    }

    /// <summary>
    /// Self-damage is 2 plus 1 per level, so level 1 costs 3.
    /// </summary>
    int TotalSelfDamage(int level) {
        return _selfDamageAmount + level * _extraSelfDamage;
    }
}
