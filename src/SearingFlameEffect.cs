/*
 * Card effect dealing fire damage from the shared LOW_DAMAGE_PROGRESSION table. It then attaches a
 * SearingFlameBuff with duration 1 to the target.
 */
using System;
using UnityEngine;

[Serializable]
public class SearingFlameEffect : BaseEffect {
    /// <summary>
    /// Five entries, indexed by level like the damage table.
    /// </summary>
    int[] _staminaLoss = new int[] { 1, 1, 2, 2, 3 };
    public override void Apply() {
        BattleApp.Instance.ResolveDamage(Stats.LOW_DAMAGE_PROGRESSION[Ability.Level], BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Fire);
        BattleApp.Instance.CurrentTarget.ApplyEffect(new SearingFlameBuff(_staminaLoss[Ability.Level], 1, this, Ability));
    }

	public override string DescriptionForLevel(int level) {
		return string.Format(Strings.CARD_SEARING_FLAME_DESCRIPTION, Stats.LOW_DAMAGE_PROGRESSION[level], _staminaLoss[level]);
	}
}
