/*
 * Deals physical damage that grows, for the rest of the battle, each time a card with this card's
 * identifier is played. OnAfterBattle clears the growth, and the bonus is not serialized.
 */
using UnityEngine;

[System.Serializable]
public class Boast : BaseEffect
{
    int[] _damage = new int[] { 4, 6, 8 };
    int[] _bonusDamage = new int[] { 2,3,4 };

    [System.NonSerialized]
    private int _totalBonusDamage;
    private Hero _hero;

    public override void Apply()
    {
        BattleApp.Instance.ResolveDamage(_damage[Ability.Level] + _totalBonusDamage, BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Physical);
    }

    public override void AfterCardPlayed(AbilityData data)
    {
        // The comparison is by identifier, so any card with the same identifier counts, not only
        // this instance.
        if (data.Identifier.Equals(Ability.Identifier))
        {
            // At level 1, after two matching plays the bonus is 6, so the next hit deals 6 + 6 =
            // 12.
            _totalBonusDamage += _bonusDamage[Ability.Level];
        }
    }

    public override string DescriptionForLevel(int level)
    {
        // The empowered text appears only once the bonus is above 0.
        if (BattleApp.Instance != null && BattleApp.Instance.IsBattleGoing && _totalBonusDamage > 0)
        {
            return string.Format(Strings.CARD_BOAST_EMPOWERED_DESCRIPTION, _damage[level] + _totalBonusDamage, 
                string.Format(Strings.CARD_BOAST_DESCRIPTION, _damage[level], _bonusDamage[level]));
        }

        return string.Format(Strings.CARD_BOAST_DESCRIPTION, _damage[level], _bonusDamage[level]);
    }

    public override void OnAfterBattle()
    {
        _totalBonusDamage = 0;
    }
}
