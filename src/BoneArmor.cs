/*
 * Gives the current player block equal to a level base plus a per-minion bonus for each card in
 * the player's AllCards that summons minions.
 */
using UnityEngine;
using System.Linq;

[System.Serializable]
public class BoneArmor : BaseEffect
{
    private int[] _baseArmor = new int[] { 2, 4, 6 };
    private int[] _bonusArmor = new int[] { 1, 1, 2 };

    public override void Apply()
    {
        BattleApp.Instance.CurrentPlayer.ApplyEffect(new BlockBuff(TotalBlock, this, Ability));
    }

    private int TotalBlock
    {
        get
        {
            var totalArmor = _baseArmor[Ability.Level];

            // Every matching card counts, duplicates included; at level 2 with three such cards,
            // block is 6 + 2 * 3 = 12.
            var numMinions = BattleApp.Instance.CurrentPlayer.AllCards.Where(card => card.DoesSummonMinions).Count();

            totalArmor += _bonusArmor[Ability.Level] * numMinions;

            return totalArmor;
        }
    }

    public override string DescriptionForLevel(int level)
    {
        if (BattleApp.Instance != null && BattleApp.Instance.IsBattleGoing)
        {
            // In battle the text also shows the total computed from the current player's cards.
            return string.Format(Strings.CARD_BONE_ARMOR_DESCRIPTION_EMPOWERED, TotalBlock, _baseArmor[level], _bonusArmor[level]);
        }

        return string.Format(Strings.CARD_BONE_ARMOR_DESCRIPTION, _baseArmor[level], _bonusArmor[level]);
    }
}
