/*
 * Card effect dealing ice damage, higher when the target has a FrozenBuff.
 */
using System;
using UnityEngine;

[Serializable]
public class ShatterEffect : BaseEffect {

    int[] _normalDamage = new int[] { 2, 3, 5 };
    int[] _shatterDamage = new int[] { 5, 7, 12 };

    public override void Apply() {
        BattleApp.Instance.ResolveDamage(_damageToDeal, BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Ice);
    }

	public override string DescriptionForLevel(int level) {
		// During a battle the text includes the actual damage against the current target. Outside
		// a battle the variant never reads CurrentTarget.
		if (BattleApp.Instance != null && BattleApp.Instance.IsBattleGoing) {
			return string.Format(Strings.CARD_SHATTER_DESCRIPTION, _damageToDeal, _normalDamage[level], _shatterDamage[level]);
		}
		return string.Format(Strings.CARD_SHATTER_DESCRIPTION_OOB, _normalDamage[level], _shatterDamage[level]);
	}

    int _damageToDeal {
        get {
            bool isFrozen = false;
            foreach (var effect in BattleApp.Instance.CurrentTarget.EffectsRef) {
                // Needs the exact type, so a subclass of FrozenBuff does not count.
                if (effect.GetType() == typeof(FrozenBuff)) {
                    isFrozen = true;
                    break;
                }
            }
            // At level 2 this is 12 on a frozen target and 5 otherwise.
            return isFrozen ? _shatterDamage[Ability.Level] : _normalDamage[Ability.Level];
        }
    }
}
