/*
 * Card effect that plays a heal sound and deals dark damage. It then heals the current player
 * based on the spell's remaining charges and applies a ForsakenBuff to the target.
 */
using System;
using UnityEngine;

[Serializable]
public class ShadowBurnEffect : BaseEffect {

    int[] _damage = new int[] { 3, 6, 9 };
    int[] _healPerCharge = new int[] { 1, 1, 2 };

    public override void Apply() {
        FMODUnity.RuntimeManager.PlayOneShot(Sounds.COMBAT_HEAL, Vector3.zero);
        BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Dark);
        // Assumes the ability is a Spell. The + 1 is added after the product, so level 2 with 3
        // charges heals 2 * 3 + 1 = 7.
        Actions.Heal(BattleApp.Instance.CurrentPlayer, _healPerCharge[Ability.Level] * (Ability as Spell).Charges.Current + 1);
        BattleApp.Instance.CurrentTarget.ApplyEffect(new ForsakenBuff(this, Ability));
    }

	public override string DescriptionForLevel(int level) {
        return string.Format(Strings.CARD_SHADOWBURN_DESCRIPTION, _damage[level], _healPerCharge[level]);
    }
}
