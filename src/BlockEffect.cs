/*
 * Gives the current player block of 3 plus 2 per level, then calls AddTime(1).
 */
using UnityEngine;

[System.Serializable]
public class BlockEffect : BaseEffect
{
    public int BaseBlockAmount = 3;
    public int BonusPerLevel = 2;

    public override void Apply()
    {
        var blockEffect = new BlockBuff(TotalBlockAmount(Ability.Level), this, Ability);

        BattleApp.Instance.CurrentPlayer.ApplyEffect(blockEffect);

        BattleApp.Instance.AddTime(1);
    }

    public override string DescriptionForLevel(int level)
    {
        return string.Format(Strings.CARD_BLOCK_DESCRIPTION, TotalBlockAmount(level));
    }

    private int TotalBlockAmount(int level)
    {
        // Level 1 gives 5 block and level 2 gives 7.
        return BaseBlockAmount + (BonusPerLevel * level);
    }
}
