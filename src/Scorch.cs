/*
 * Card effect dealing 1, 3 or 5 fire damage by level and then giving the target a fire
 * VulnerabilityBuff.
 */
using System;
using UnityEngine;

[Serializable]
public class Scorch : BaseEffect {

    int[] _damage = new int[] { 1, 3, 5 };

    public override void Apply() {
        BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Fire);
        // Applied after the damage has been resolved.
        BattleApp.Instance.CurrentTarget.ApplyEffect(new VulnerabilityBuff(DamageType.Fire, Ability, this));
    }

	public override string DescriptionForLevel(int level) {
		return string.Format(Strings.CARD_SCORCH_DESCRIPTION, _damage[level]);
	}
}
