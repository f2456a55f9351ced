/*
 * Card effect dealing physical damage equal to the current player's stamina. It then applies 1, 3
 * or 6 BleedBuff stacks to the target by level.
 */
using System;
using UnityEngine;

[Serializable]
public class RuptureEffect : BaseEffect {

    int[] _bleedStacks = new int[] { 1, 3, 6 };
    public override void Apply() {
        // With 0 stamina, 0 is passed as the damage.
        BattleApp.Instance.ResolveDamage(BattleApp.Instance.CurrentPlayer.Stamina.Current, BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Physical);
        BattleApp.Instance.CurrentTarget.ApplyEffect(new BleedBuff(_bleedStacks[Ability.Level], this, Ability));
    }

	public override string DescriptionForLevel(int level) {
		return string.Format(Strings.CARD_RELENTLESS_DESCRIPTION, _bleedStacks[level]);
	}
}
