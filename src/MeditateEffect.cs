/*
 * Grants one extra unit of time and restores charges to up to three randomly chosen spells of the
 * current player that need recharging. The static helper takes an optional predicate that narrows
 * which spells qualify.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FMODUnity;

[Serializable]
public class MeditateEffect : BaseEffect
{
    public int[] ChargesRestored = { 1, 2, 3, 4, 5 };

    public override void Apply()
    {
        BattleApp.Instance.AddTime(1);
        DoMeditateEffect(Ability);
    }

    public override string DescriptionForLevel(int level)
    {
        string chargeString = Strings.CHARGE;
        if (ChargesRestored[level] > 1)
        {
            chargeString = Strings.CHARGES;
        }

        return string.Format(Strings.CARD_MEDITATE_DESCRIPTION, ChargesRestored[level], chargeString);
    }

    /// <summary>
    /// When nothing qualifies, either before or after filtering, only a neutral sound plays.
    /// </summary>
    public static void DoMeditateEffect(AbilityData ability, Func<AbilityData, bool> selectionFunction = null)
    {
        if (BattleApp.Instance.CurrentPlayer.SpellsThatNeedRecharge.Count == 0)
        {
            RuntimeManager.PlayOneShot(Sounds.COMBAT_BUFF_NEUTRAL);
            return;
        }

        List<AbilityData> rechargeableSpells = BattleApp.Instance.CurrentPlayer.SpellsThatNeedRecharge;
        if (selectionFunction != null)
        {
           rechargeableSpells = rechargeableSpells.Where(card => selectionFunction(card)).ToList();
        }


        if (rechargeableSpells.Count == 0)
        {
            RuntimeManager.PlayOneShot(Sounds.COMBAT_BUFF_NEUTRAL);
            return;
        }

        // Shuffling and then cutting the list to three picks three at random; with five
        // candidates, two are dropped.
        rechargeableSpells.Shuffle();
        List<AbilityData> spellsToRecharge = rechargeableSpells;
        if (spellsToRecharge.Count > 3)
        {
            spellsToRecharge.RemoveRange(3, spellsToRecharge.Count - 3);
        }

        // For the hero, the restore runs as a queued timeline task over all picked spells; any
        // other player has only the first picked spell restored, directly.
        if (BattleApp.Instance.CurrentPlayer == Session.Instance.Hero)
        {
            // The amount is level + 1, which matches ChargesRestored, where entry i holds i + 1.
            Timeline.Instance.QueueAction(new ProcessRestoreChargesTask(spellsToRecharge, ability.Level + 1));
        }
        else
        {
            (spellsToRecharge[0] as Spell).Charges.Update(ability.Level + 1);
        }
    }
}
