/*
 * Calls Charges.Update(1) on every spell among the current player's cards; the level is not used,
 * so the description is the same at every level.
 */
using System;

[Serializable]
public class ManaPotion : Potion
{
    public override void Apply()
    {
        foreach (AbilityData data in BattleApp.Instance.CurrentPlayer.AllCards)
        {
            if (data is Spell)
            {
                (data as Spell).Charges.Update(1);
            }
        }
    }

    public override string DescriptionForLevel(int level)
    {
        return Strings.CARD_POTION_MANA_DESCRIPTION;
    }
}
