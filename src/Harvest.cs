/*
 * Deals dark damage, then heals the current player only if their stamina is strictly above the
 * target's.
 */
using System;
using UnityEngine;

[Serializable]
public class Harvest : BaseEffect
{
	private int[] _damage = new[] { 4, 5, 6 };
	private int[] _healthRestore = new[] { 4, 5, 6 };

	public Harvest()
	{
	}

	public override void Apply()
	{
		BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Dark);
	    // The stamina check runs after the damage, and equal stamina gives no heal. Example: at
	    // level 0 with 5 stamina against 3, this deals 4 damage and heals 4.
	    if (BattleApp.Instance.CurrentPlayer.Stamina.Current > BattleApp.Instance.CurrentTarget.Stamina.Current)
        {
            Actions.Heal(BattleApp.Instance.CurrentPlayer, _healthRestore[Ability.Level]);
            FMODUnity.RuntimeManager.PlayOneShot(Sounds.COMBAT_HEAL);
        }
    }

	public override string DescriptionForLevel(int level)
	{
        return string.Format(Strings.CARD_HARVEST_DESCRIPTION, _damage[level], _healthRestore[level]);
	}
}
