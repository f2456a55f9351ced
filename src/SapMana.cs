/*
 * Card effect dealing dark damage to the target. If the target was below half health before the
 * hit, it adds one charge to up to level + 1 of the current player's spells that are not full, and
 * plays a sound if any were charged.
 */
using System;
using UnityEngine;

[Serializable]
public class SapMana : BaseEffect {
    readonly int[] _damage = new int[] { 3, 6, 12 };
    public override void Apply() {
        // Checked before the damage, so the hit itself cannot trigger the bonus.
        bool wasEnemyAtHalfHealth = BattleApp.Instance.CurrentTarget.Hp.Percentage < 0.5f;
        BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Dark);

        int index = 0;
        bool didMeditate = false;
        if (wasEnemyAtHalfHealth) {
            for (int i = 0; i < Ability.Level + 1; i++) {
                // index carries over between outer passes, so scanning resumes past the last spell
                // charged.
                for (; index < BattleApp.Instance.CurrentPlayer.AllCards.Count; index++) {
                    AbilityData card = BattleApp.Instance.CurrentPlayer.AllCards[index];
                    if (card is Spell && !(card as Spell).Charges.IsMax) {
                        (card as Spell).Charges.Update(1);
                        didMeditate = true;
                        // Skips past the spell just charged, so one pass charges at most one
                        // spell. At level 1 with spells A (full), B and C, B and C each gain a
                        // charge.
                        index++;
                        break;
                    }
                }
            }
        }
        // The sound plays once, however many spells were charged.
        if (didMeditate) {
            FMODUnity.RuntimeManager.PlayOneShot(Sounds.COMBAT_MEDITATE, Vector3.zero);
        }
    }

	public override string DescriptionForLevel(int level) {
        return string.Format(Strings.CARD_SAP_MANA_DESCRIPTION, _damage[level], level + 1, level > 0 ? Strings.SPELLS : Strings.SPELL);
    }
}
