/*
 * Deals wind damage by level from the current player to the current target. It then changes the
 * spell's charges by minus the number of cards in the current recap's played list.
 */
using UnityEngine;

[System.Serializable]
public class ArcaneShock : BaseEffect
{
    int[] _damage = new int[] { 6, 10, 16 };

    public override void Apply()
    {
        BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Wind);

        // With three cards already played, the charges are updated by -3.
        var numPlayed = Mathf.Max(0, Session.Instance.CurrentRecap.Played.Count);

        ((Spell)Ability).Charges.Update(-numPlayed);
    }

    public override string DescriptionForLevel(int level)
    {
        return string.Format(Strings.CARD_ARCANE_SHOCK_DESCRIPTION, _damage[level]);
    }
}
