/*
 * Debuff whose Duration is both the damage per tick and the remaining count. Each Apply on a
 * living unit deals Duration self-damage, then lowers Duration by one.
 */
using System;

[Serializable]
public class PoisonedEffect : BaseEffect {

    public PoisonedEffect(int amount, BaseEffect parentEffect, AbilityData ability) {
        // The poison amount is stored as Duration.
        Duration = amount;
        ParentEffect = parentEffect;
		Ability = ability;
    }

	public override bool IsBuff {
		get {
			// Marks it as a debuff, so ShakeItOff's IsBuff check will pick it for removal.
			return false;
		}
	}

	public override void Apply() {
		// Does nothing while not attached to a unit.
		if (AttachedUnit != null) {
			// A unit already at 0 HP takes no poison tick and keeps its Duration.
			if (AttachedUnit.Hp.Current == 0) {
				UnityEngine.Debug.Log("decided not to apply poison becasue target is dead");
				return;
			}
			FMODUnity.RuntimeManager.PlayOneShot(Sounds.COMBAT_SELF_DAMAGE, UnityEngine.Vector3.zero);
			Actions.SelfDamage(AttachedUnit, Duration);
			// Poison 4 deals 4 on one Apply, then 3, 2 and 1 on the following ones.
			Duration--;
		}
	}

	public override string EffectName() {
		return string.Format(Strings.POISON, Duration);
	}

	public override string SpriteName {
		get {
			return Sprites.CARD_POISON_DAGGER;
		}
	}

	public override string CustomDescription() {
		return string.Format(Strings.BUFF_POISONED, Duration);
	}
}
