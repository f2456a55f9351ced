/*
 * Puts a ManaShieldBuff on the current player, with starting block and per-spell bonus taken from
 * the tables at the card's level; for example, level 2 gives 7 block and 3 per spell.
 */
using System;

[Serializable]
public class ManaShieldEffect : BaseEffect
{
    private int[] _baseBlock = {3,5,7};
    private int[] _bonusBlock = {2,2,3};
    public override void Apply()
    {
        BattleApp.Instance.CurrentPlayer.ApplyEffect(new ManaShieldBuff(_baseBlock[Ability.Level], _bonusBlock[Ability.Level], Ability, this));
    }

    public override string DescriptionForLevel(int level)
    {
        return string.Format(Strings.CARD_MANASHIELD_DESCRIPTION, _baseBlock[level], _bonusBlock[level]);
    }
}
