/*
 * When played, this card deals flat wind damage from _damage. Whenever it is drawn, it deals wind
 * damage scaled by the spell's current charges. Both go from the current player to the current
 * target.
 */
using FMODUnity;

[System.Serializable]
public class LightningStormEffect : BaseEffect
{
    private int[] _damagePerCharge = { 1, 2, 3 };
    private int[] _damage = { 2, 3, 6 };
    public override void Apply()
    {
        BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Wind);
    }

    public override string DescriptionForLevel(int level)
    {
        return string.Format(Strings.CARD_LIGHTNING_STORM_DESCRIPTION, _damage[level], _damagePerCharge[level]);
    }

    public override void OnDrawn()
    {
        RuntimeManager.PlayOneShot(Sounds.COMBAT_SPELL_ELECTRICITY);

        // Level 1 with 3 charges deals 2 * 3 = 6; at zero charges this resolves 0 damage.
        BattleApp.Instance.ResolveDamage(_damagePerCharge[Ability.Level] * (Ability as Spell).Charges.Current, BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Wind);
    }
}
