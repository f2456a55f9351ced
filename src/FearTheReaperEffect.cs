/*
 * Deals dark damage to the current target, plus a bonus when the target carries a FrozenBuff, and
 * then heals the current player. All three amounts come from three-entry arrays indexed by
 * Ability.Level, so only levels 0 to 2 are valid.
 */
using System;
using UnityEngine;

[Serializable]
public class FearTheReaperEffect : BaseEffect
{
	private int[] _damageAmount = new int[] { 3,  5, 7};
	private int[] _healAmount	= new int[] { 2, 3, 4};

    private int[] _freezeBonusDamage = new int[] {2, 4, 6};

    public FearTheReaperEffect()
    {
    }

    public override void Apply()
    {
	    // Example: at level 1 against a frozen target, this deals 5 + 4 = 9 dark damage and heals
	    // 3.
	    var bonus = BattleApp.Instance.CurrentTarget.HasEffectType(typeof(FrozenBuff)) ? _freezeBonusDamage[Ability.Level] : 0;
	    BattleApp.Instance.ResolveDamage(_damageAmount[Ability.Level] + bonus, BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Dark);
	    Actions.Heal(BattleApp.Instance.CurrentPlayer, _healAmount[Ability.Level]);
    }

    public override string DescriptionForLevel(int level)
    {
		return string.Format(Strings.CARD_FEAR_THE_REAPER_DESCRIPTION, _damageAmount[level], _freezeBonusDamage[level], _healAmount[level]);
	}
}
