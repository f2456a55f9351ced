/*
 * Physical attack for 3, 4 or 5 damage that costs one less while the current player has more
 * stamina than the target. It grants one extra unit of time when the player's stamina plus the
 * card's effective cost exceeds the target's stamina.
 */
using System;

[Serializable]
public class Overpower : BaseEffect
{
    private int[] _damage = {3,4,5};
    public override void Apply()
    {
        BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Physical);

        // For example, with stamina 4, cost 3 and target stamina 6, the reduction is 0 and 4 + 3 =
        // 7 > 6, so time is added.
        if (BattleApp.Instance.CurrentPlayer.Stamina.Current + Ability.Cost - CostReduction() > BattleApp.Instance.CurrentTarget.Stamina.Current)
        {
            BattleApp.Instance.AddTime(1);
        }
    }

    public override int CostReduction()
    {
        return BattleApp.Instance.CurrentPlayer.Stamina.Current > BattleApp.Instance.CurrentTarget.Stamina.Current ? 1 : 0;
    }

    public override string DescriptionForLevel(int level)
    {
        return string.Format(Strings.CARD_OVERPOWER_DESCRIPTION, _damage[level]);
    }
}
