/*
 * Puts an ObserveBuff on the current player whose per-discard attack bonus is 2, 4 or 6, depending
 * on level.
 */
using System;

[Serializable]
public class ObserveEffect : BaseEffect
{
    private int[] _bonusDamage = { 2, 4, 6 };

    public override void Apply()
    {
        BattleApp.Instance.CurrentPlayer.ApplyEffect(new ObserveBuff(_bonusDamage[Ability.Level], Ability, this));
    }

    public override string DescriptionForLevel(int level)
    {
        return string.Format(Strings.CARD_OBSERVE_DESCRIPTION, _bonusDamage[level]);
    }
}
