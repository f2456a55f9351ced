/*
 * Card effect dealing dark damage to the target and applying a ForsakenBuff.
 */
using System;
using UnityEngine;

[Serializable]
public class ShadowPact : BaseEffect {
    int[] _damage = new int[] { 5, 9, 15 };
    int[] _damageWhenDrawn = new int[] { 2, 3, 4 };

    public override void Apply() {
        BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Dark);
        BattleApp.Instance.CurrentTarget.ApplyEffect(new ForsakenBuff(this, Ability));
    }

    /// <summary>
    /// When drawn with no charges left, the current player deals dark damage to itself.
    /// </summary>
    public override void OnDrawn() {
        if ((Ability as Spell).Charges.Current == 0) {
            // Source and target are both the current player; at level 1 this is 3 damage.
            BattleApp.Instance.ResolveDamage(_damageWhenDrawn[Ability.Level], BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentPlayer, DamageType.Dark);
        }
    }

	public override string DescriptionForLevel(int level) {
        return string.Format(Strings.CARD_SHADOW_PACT_DESCRIPTION, _damage[level], _damageWhenDrawn[level]);
    }
}
