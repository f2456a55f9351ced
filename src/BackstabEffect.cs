/*
 * Deals physical damage that is larger when no card has been played yet in the current recap. The
 * same computed value drives both the attack and the in-battle card text.
 */
using UnityEngine;

[System.Serializable]
public class BackstabEffect : BaseEffect
{
    int[] _baseDamage = new int[] { 1, 3, 6 };
    int[] _bonusDamage = new int[] { 4, 6, 10 };

    public override void Apply()
    {
        BattleApp.Instance.AddTime(1);

        BattleApp.Instance.ResolveDamage(_damageToDeal, BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Physical);
    }

    public override string DescriptionForLevel(int level) {
        if (BattleApp.Instance != null && BattleApp.Instance.IsBattleGoing) {
            return string.Format(Strings.CARD_BACKSTAB_DESCRIPTION, _damageToDeal);
        }

        // Outside battle the text shows the total and the base separately; at level 0 that is 5
        // and 1.
        return string.Format(Strings.CARD_BACKSTAB_DESCRIPTION_OOB, _baseDamage[level] + _bonusDamage[level], _baseDamage[level]);
    }

    /// <summary>
    /// Base damage by level, plus the bonus only when a recap exists and its played list is empty.
    /// At level 1 that is 3 + 6 = 9, otherwise 3.
    /// </summary>
    private int _damageToDeal
    {
        get
        {
            var dmg = _baseDamage[Ability.Level];

            if(Session.Instance.CurrentRecap != null && Session.Instance.CurrentRecap.Played.Count == 0)
            {
                dmg += _bonusDamage[Ability.Level];
            }

            return dmg;
        }
    }
}
