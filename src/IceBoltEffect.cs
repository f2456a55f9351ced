/*
 * Deals ice damage to the current target, then applies FrozenBuff stacks. Those stacks lower the
 * target's attack damage and let FearTheReaperEffect add its bonus.
 */
using System;
using UnityEngine;

[Serializable]
public class IceBoltEffect : BaseEffect
{

    private int[] _damage = {2,4,8};
    private int[] _frozenStacks = { 1,2,3 };
	public IceBoltEffect()
	{
	}

	public override void Apply()
	{
	    // Example: level 2 deals 8 ice damage and applies 3 frozen stacks.
	    BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer,
	        BattleApp.Instance.CurrentTarget, DamageType.Ice);
	    BattleApp.Instance.CurrentTarget.ApplyEffect(new FrozenBuff(_frozenStacks[Ability.Level], this, Ability));
    }

    public override string DescriptionForLevel(int level)
    {
		return string.Format(Strings.CARD_ICE_BOLT_DESCRIPTION, _damage[level], _frozenStacks[level]);
	}
}
