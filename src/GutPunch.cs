/*
 * Deals physical damage to the current target, lowers the target's stamina and then calls
 * AddTime(1). Damage and stamina loss use the same Ability.Level index. Example: level 2 gives 7
 * damage and 4 less stamina.
 */
using System;
using UnityEngine;

[Serializable]
public class GutPunch : BaseEffect
{

    private int[] _damage = { 3, 5, 7 };
    private int[] _stamina = {2, 3, 4};
	public GutPunch()
	{
	}

	public override void Apply()
	{
	    BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer,
	        BattleApp.Instance.CurrentTarget, DamageType.Physical);

        BattleApp.Instance.CurrentTarget.Stamina.Update(-_stamina[Ability.Level]);
        BattleApp.Instance.AddTime(1);
    }

	public override string DescriptionForLevel(int level)
	{
        return string.Format(Strings.CARD_GUTPUNCH_DESCRIPTION, _damage[level], _stamina[level]);
	}
}
