/*
 * Applies bleed to the current target, then restores charges to up to three randomly chosen spells
 * of the current player that need recharging. When the current player is the hero, the restore is
 * queued as a timeline task over all chosen spells. For any other current player, only the first
 * chosen spell is updated directly. With nothing to recharge, it adds a second time unit and plays
 * a neutral sound instead.
 */
using UnityEngine;
using System;
using System.Linq;

[System.Serializable]
public class BloodMagic : BaseEffect
{
    public int[] ChargesRestored = new int[] { 1, 2, 3 };
    public int[] BleedAmount = new int[] { 1, 2, 3 };

    public override void Apply() {
        BattleApp.Instance.AddTime(1);
        BattleApp.Instance.CurrentTarget.ApplyEffect(new BleedBuff(BleedAmount[Ability.Level], this, Ability));

        FMODUnity.RuntimeManager.PlayOneShot(Sounds.COMBAT_SELF_DAMAGE);

        if (BattleApp.Instance.CurrentPlayer.SpellsThatNeedRecharge.Count == 0)
        {
            BattleApp.Instance.AddTime(1);
            FMODUnity.RuntimeManager.PlayOneShot(Sounds.COMBAT_BUFF_NEUTRAL);
            return;
        }

        var spellsToRestore = BattleApp.Instance.CurrentPlayer.SpellsThatNeedRecharge
            .OrderBy((AbilityData a) => Guid.NewGuid()).ToList();

        if (spellsToRestore.Count > 3)
        {
            spellsToRestore.RemoveRange(3, spellsToRestore.Count - 3);
        }
        
        if (BattleApp.Instance.CurrentPlayer == Session.Instance.Hero)
        {
            Timeline.Instance.QueueAction(new ProcessRestoreChargesTask(spellsToRestore, ChargesRestored[Ability.Level]));
        } else {
			((Spell)spellsToRestore[0]).Charges.Update(ChargesRestored[Ability.Level]);
        }
    }

    public override string DescriptionForLevel(int level) {
        string chargesString = Strings.CHARGE;

        // The singular word is used only for exactly 1 charge, the plural for more.
        if (ChargesRestored[level] > 1) {
            chargesString = Strings.CHARGES;
        }

        return string.Format(Strings.CARD_BLOOD_MAGIC_DESCRIPTION, BleedAmount[level], ChargesRestored[level], chargesString);
    }
}
