using System;
using UnityEngine;

/// <summary>
/// Hit that also slows the target for one turn, like HamstringAbility.
/// </summary>
[Serializable]
public class TailWhipEffect : BaseEffect
{
	private int[] _damage = { 3, 5, 7 };
	private int[] _slow = { 1, 1, 2 };

	public override void Apply()
	{
		BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer,
			BattleApp.Instance.CurrentTarget, DamageType.Physical);
		BattleApp.Instance.CurrentTarget.ApplyEffect(new HamstringEffect(_slow[Ability.Level], 1, this, Ability));
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_TAIL_WHIP_DESCRIPTION, _damage[level], _slow[level]);
	}
}
