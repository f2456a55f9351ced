/*
 * Card effect healing the current player by a base amount plus an amount for each OvergrowthBuff
 * stack. Both amounts are chosen by level.
 */
using System;
using UnityEngine;

[Serializable]
public class RegenerateEffect : BaseEffect {

    int[] _baseHeal = new int[] { 2, 4, 6 };
    int[] _healPerStack = new int[] { 1, 2, 3 };

    public override void Apply() {
        int stack = 0;
        // With no OvergrowthBuff, reading Stacks throws; the empty catch keeps stack at 0.
        try {
            stack = (BattleApp.Instance.CurrentPlayer.EffectWithType(typeof(OvergrowthBuff)) as OvergrowthBuff).Stacks;
        } catch (Exception) {
        }
        // At level 1 with 3 stacks, the heal is 4 + 3 * 2 = 10.
        Actions.Heal(BattleApp.Instance.CurrentPlayer, _baseHeal[Ability.Level] + stack * _healPerStack[Ability.Level]);
    }

    public override string DescriptionForLevel(int level) {
        return string.Format(Strings.CARD_REGENERATE_EFFECT, _baseHeal[level], _healPerStack[level]);
    }
}
