/*
 * Deals dark damage equal to a level base plus a per-minion bonus times the current target's
 * EnemyMinionCount. The empowered text appears only in battle and only when that count is above
 * zero.
 */
using UnityEngine;

[System.Serializable]
public class BoneSpear : BaseEffect
{
    private int[] _baseDamage = new int[] { 3, 6, 8 };
    private int[] _damagePerMinion = new int[] { 1, 1, 2 };

    public override void Apply()
    {
        BattleApp.Instance.ResolveDamage(TotalDamage, BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Dark);
    }

    private int TotalDamage
    {
        get
        {
            // At level 2 with two counted minions, damage is 8 + 2 * 2 = 12.
            return _baseDamage[Ability.Level] + (BattleApp.Instance.CurrentTarget.EnemyMinionCount * _damagePerMinion[Ability.Level]);
        }
    }

    public override string DescriptionForLevel(int level)
    {
        // Short-circuiting checks that BattleApp.Instance exists before _isEmpowered reads its
        // current target.
        if (BattleApp.Instance != null && BattleApp.Instance.IsBattleGoing && _isEmpowered)
        {
            return string.Format(Strings.CARD_BONE_SPEAR_EMPOWERED_DESCRIPTION, TotalDamage, _baseDamage[level], _damagePerMinion[level]);
        }

        return string.Format(Strings.CARD_BONE_SPEAR_DESCRIPTION, _baseDamage[level], _damagePerMinion[level]);
    }

    private bool _isEmpowered
    {
        get
        {
            return BattleApp.Instance.CurrentTarget.EnemyMinionCount > 0 && BattleApp.Instance.IsBattleGoing;
        }
    }
}
