/*
 * Card effect poisoning the current target for a fixed 4. Both its amount and its description
 * ignore the ability level.
 */
using System;
using UnityEngine;

[Serializable]
public class PoisonPotion : BaseEffect {

    public override void Apply() {
        BattleApp.Instance.CurrentTarget.ApplyEffect(new PoisonedEffect(4, this, Ability));
    }

	public override string DescriptionForLevel(int level) {
		return Strings.CARD_POISON_POTION_DESCRIPTION;
	}
}
