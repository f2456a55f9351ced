/*
 * Applies bleeding to the current target, 2 plus 1 per level, and shows the same figure in the
 * text.
 */
using UnityEngine;

[System.Serializable]
public class BiteEffect : BaseEffect
{
    private int _baseBleed = 2;
    private int _bleedPerLevel = 1;

    public override void Apply()
    {
        BattleApp.Instance.CurrentTarget.ApplyEffect(new BleedBuff(TotalBleed(Ability.Level), this, Ability));
    }

    public override string DescriptionForLevel(int level)
    {
        return string.Format(Strings.CARD_BITE_DESCRIPTION, TotalBleed(level));
    }
    
    private int TotalBleed(int level)
    {
        // Level 0 gives 2, level 2 gives 4.
        return _baseBleed + (_bleedPerLevel * level);
    }
}
