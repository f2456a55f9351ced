/*
 * Deals physical damage that grows each time this same card is discarded during a battle, and each
 * such discard also gives the current player block. The discard count in _skipCount feeds
 * TotalDamage for both the attack and the in-battle text, and OnAfterBattle clears it.
 */
using UnityEngine;

[System.Serializable]
public class BattleStanceEffect : BaseEffect
{
    private int _skipCount;
    
    public int[] _baseDamage = new int[] { 3, 5, 7 };
    public int[] _damagerPerSkip = new int[] { 3, 4, 5 };
    public int[] _block = new int[] { 2, 4, 6 };

    public override void Apply()
    {
        BattleApp.Instance.ResolveDamage(TotalDamage(Ability.Level),
            BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Physical);
    }

    public override void AfterCardDiscarded(AbilityData discardedCard)
    {
        // Only discards of this effect's own card count, compared by reference.
        if (discardedCard == Ability)
        {
            _skipCount++;
            BattleApp.Instance.CurrentPlayer.ApplyEffect(new BlockBuff(_block[Ability.Level], this, Ability));
        }
    }

    public override string DescriptionForLevel(int level)
    {
        if(BattleApp.Instance != null && BattleApp.Instance.IsBattleGoing)
        {
            return string.Format(Strings.CARD_BATTLE_STANCE_DESCRIPTION_EMPOWERED, TotalDamage(level), SimpleDescriptionForLevel(level));
        }

        return SimpleDescriptionForLevel(level);
    }

    public string SimpleDescriptionForLevel(int level)
    {
        return string.Format(Strings.CARD_BATTLE_STANCE_DESCRIPTION, _baseDamage[level], _damagerPerSkip[level], _block[level]);
    }

    public int TotalDamage(int level)
    {
        // At level 0 with two discards, damage is 3 + 2 * 3 = 9.
        return _baseDamage[level] + (_skipCount * _damagerPerSkip[level]);
    }

    public override void OnAfterBattle()
    {
        _skipCount = 0;
    }
}
