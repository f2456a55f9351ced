/*
 * Lowers the current player's maximum HP by 4, 6 or 8 depending on level, and gives them an
 * OvergrowthBuff of 1, 2 or 3 bonus attack damage. It then pulls current HP down if it now exceeds
 * the new maximum.
 */
using System;

[Serializable]
public class OvergrowthEffect : BaseEffect
{
    private int[] _bonusAttackDamage = {1,2,3};
    private int[] _maxHpReduction = {4,6,8};

    public override void Apply()
    {
        BattleApp.Instance.CurrentPlayer.Hp.UpdateMax(BattleApp.Instance.CurrentPlayer.Hp.Max - _maxHpReduction[Ability.Level]);
        BattleApp.Instance.CurrentPlayer.ApplyEffect(new OvergrowthBuff(_bonusAttackDamage[Ability.Level], Ability, this));

        // For example, with max 30 and current 28 at level 2, the max becomes 22, so current is
        // set to 22.
        if (BattleApp.Instance.CurrentPlayer.Hp.Current > BattleApp.Instance.CurrentPlayer.Hp.Max)
        {
            BattleApp.Instance.CurrentPlayer.Hp.SetToMax();
        }

    }

    public override string DescriptionForLevel(int level)
    {
        return string.Format(Strings.CARD_OVERGROWTH_DESCRIPTION, _bonusAttackDamage[level], _maxHpReduction[level]);
    }
}
