/*
 * Deals physical damage equal to a base amount plus a per-card bonus for each entry in the current
 * recap's played list.
 */
using System;
using UnityEngine;

[System.Serializable]
public class EviscerateEffect : BaseEffect
{
	int[] _damagePerCardPlayed = { 1, 2, 3 };
	int[] _baseDamage = { 1,3,5 };

	public EviscerateEffect()
	{
		
	}

	public override void Apply()
	{
		BattleApp.Instance.ResolveDamage(TotalDamage(Ability.Level),BattleApp.Instance.CurrentPlayer,BattleApp.Instance.CurrentTarget, DamageType.Physical);
	}

	public override string DescriptionForLevel(int level)
	{
		// The battle text with the computed total is shown only when a recap exists and has played
		// cards. Otherwise the plain formula text is shown.
		if(Session.Instance.CurrentRecap != null && Session.Instance.CurrentRecap.Played.Count > 0)
        {
			return string.Format(Strings.CARD_EVISCERATE_BATTLE_DESCRIPTION, TotalDamage(level), _baseDamage[level], _damagePerCardPlayed[level]);
		}
		else
        {
			return string.Format(Strings.CARD_EVISCERATE_DESCRIPTION, _baseDamage[level], _damagePerCardPlayed[level]);
        }
	}

    public int TotalDamage(int level)
    {
		// Requires CurrentRecap to be non-null. At level 1 with 4 cards played, damage is 3 + 2 ×
		// 4 = 11.
		return _baseDamage[level] + _damagePerCardPlayed[level] * Session.Instance.CurrentRecap.Played.Count;
    }
}
