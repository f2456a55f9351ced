/*
 * Restores one charge each to up to 2, 4 or 8 of the owner's spells that are below their maximum,
 * depending on level.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class MindsEye : BaseEffect
{
    private int[] _spellsToRestore = { 2, 4, 8 };

    public override void Apply()
    {
        List<Spell> heroSpells = Ability.Owner.Spells;
        // Spells are taken in list order, not shuffled; with 3 rechargeable spells at level 1
        // (limit 4), all 3 get one charge.
        List<Spell> rechargable = heroSpells.Where(spell => spell.Charges.Current < spell.Charges.Max).ToList(); 

        for (int i = 0; i < Mathf.Min(rechargable.Count, _spellsToRestore[Ability.Level]); i++)
        {
            rechargable[i].Charges.Update(1);
        }
    }

    public override string DescriptionForLevel(int level)
    {
        return string.Format(Strings.CARD_MINDS_EYE_DESCRIPTION, _spellsToRestore[level]);
    }
}
