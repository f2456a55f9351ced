/*
 * Card effect that applies a PoisonedEffect to the current target and adds 1 time.
 */
using System;
using UnityEngine;

[Serializable]
public class PoisonDaggerEffect : BaseEffect {

    public int BasePoisonAmount = 2;
    public int BonusPoisonPerLevel = 1;

    public override void Apply() {
		var poison = new PoisonedEffect(TotalPoison(Ability.Level), this, Ability);
		BattleApp.Instance.CurrentTarget.ApplyEffect(poison);
        BattleApp.Instance.AddTime(1);
    }

    public override string DescriptionForLevel(int level) {
		return string.Format(Strings.CARD_POISON_DAGGER_DESCRIPTION, TotalPoison(level));
    }

    /// <summary>
    /// Poison is 2 plus 1 per level; at level 2 it is 2 + 1 * 2 = 4.
    /// </summary>
    int TotalPoison(int level) {
		return BasePoisonAmount + BonusPoisonPerLevel * level;
    }
}
