/*
 * Card effect dealing dark damage of 6 plus 4 per token counted by DoomTracker, whatever the
 * level.
 */
using System;
using UnityEngine;

[Serializable]
public class Ritual : BaseEffect {

    readonly int _baseDamage = 6;
    readonly int _damagePerDoomToken = 4;

    public override void Apply() {
        BattleApp.Instance.ResolveDamage(TotalDamage, BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Dark);
    }

    /// <summary>
    /// Read at Apply time; 3 tokens give 6 + 4 * 3 = 18.
    /// </summary>
    int TotalDamage {
        get {
            return _baseDamage + _damagePerDoomToken * DoomTracker.Instance.TokenCount;
        }
    }

	public override string DescriptionForLevel(int level) {
		return Strings.CARD_RITUAL_DESCRIPTION;
	}
}
