using System;
using UnityEngine;

/// <summary>
/// Attack that grows with the attacker's level.
/// </summary>
[Serializable]
public class VeteranStrike : BaseEffect
{
	private int[] _baseDamage = { 2, 3, 4 };
	private int[] _damagePerLevel = { 1, 1, 2 };

	public override void Apply()
	{
		BattleApp.Instance.ResolveDamage(TotalDamage(Ability.Level), BattleApp.Instance.CurrentPlayer,
			BattleApp.Instance.CurrentTarget, DamageType.Physical);
	}

	/// <summary>
	/// For example, level 1 for a level 4 hero gives 3 + 1 * 4 = 7.
	/// </summary>
	private int TotalDamage(int level)
	{
		return _baseDamage[level] + _damagePerLevel[level] * BattleApp.Instance.CurrentPlayer.Level;
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_VETERAN_STRIKE_DESCRIPTION, _baseDamage[level], _damagePerLevel[level]);
	}
}
