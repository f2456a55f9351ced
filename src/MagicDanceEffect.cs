/*
 * Gives the current player a MagicDanceBuff restoring 1, 2 or 3 charges per drawn spell, depending
 * on card level.
 */
using System;

[Serializable]
public class MagicDanceEffect : BaseEffect
{
    private int[] _chargesRestored = { 1, 2, 3 };
    public override void Apply()
    {
        BattleApp.Instance.CurrentPlayer.ApplyEffect(new MagicDanceBuff(_chargesRestored[Ability.Level], Ability, this));
    }

    public override string DescriptionForLevel(int level)
    {
        // Only level 0 uses the singular word, matching the single charge it restores.
        return string.Format(Strings.CARD_MAGIC_DANCE_DESCRIPTION, _chargesRestored[level], (level > 0) ? Strings.CHARGES : Strings.CHARGE);
    }
}
