/*
 * Card effect dealing physical damage to the current target. If the target is poisoned or
 * bleeding, the damage gets a bonus and 1 time is added.
 */
using System;

[Serializable]
public class Ravage : BaseEffect {
    private int[] _damage = new int[] { 3, 5, 9 };
    private int[] _bonusDamage = new int[] { 3, 5, 7 };

    public override void Apply() {
		int damageToDeal = _damage[Ability.Level];
		// At level 1 on a poisoned target the damage is 5 + 5 = 10.
		if (IsConditionMet) {
			damageToDeal += _bonusDamage[Ability.Level];
			BattleApp.Instance.AddTime(1);
		}
        BattleApp.Instance.ResolveDamage(damageToDeal, BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Physical);
	}

	/// <summary>
	/// Checks the target for a PoisonedEffect or a BleedBuff.
	/// </summary>
	public bool IsConditionMet {
		get {
			return BattleApp.Instance.CurrentTarget.HasEffectType(typeof(PoisonedEffect)) || BattleApp.Instance.CurrentTarget.HasEffectType(typeof(BleedBuff));
		}
	}

	public override string DescriptionForLevel(int level) {
		// Only during a running battle does the text read CurrentTarget and show the total. For
		// example, level 2 reads 16 (9 + 7).
		if (BattleApp.Instance != null && BattleApp.Instance.IsBattleGoing && IsConditionMet) {
			return string.Format(Strings.CARD_RAVAGE_EMPOWERED_DESCRIPTION, _damage[level] + _bonusDamage[level], _damage[level], _bonusDamage[level]);
		}
		// Outside a battle, or without the condition, the base and bonus values are shown apart.
		return string.Format(Strings.CARD_RAVAGE_DESCRIPTION, _damage[level], _bonusDamage[level]);
	}
}
