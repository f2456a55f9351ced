/*
 * Card effect that adds time when played.
 */
using System;

[Serializable]
public class PounceEffect : BaseEffect {

    int _baseSpeed = 2;
    int _speedPerLevel = 1;

    public override void Apply() {
        BattleApp.Instance.AddTime(TotalSpeed(Ability.Level));
    }

    public override string DescriptionForLevel(int level) {
        return string.Format(Strings.CARD_POUNCE_DESCRIPTION, TotalSpeed(level));
    }

    /// <summary>
    /// The time is 2 plus 1 per level: 2 at level 0 and 4 at level 2.
    /// </summary>
    int TotalSpeed(int level) {
        return _baseSpeed + _speedPerLevel * level;
    }
}
