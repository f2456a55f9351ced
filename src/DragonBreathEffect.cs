/*
 * Deals fire damage to the target that grows with the burning stacks it already carries, and adds
 * one more BurningBuff.
 */
using System;
using UnityEngine;

[Serializable]
public class DragonBreathEffect : BaseEffect
{
	int[] _baseDamage = { 3, 5, 7 };
	int[] _bonusDamagePerStack = { 1, 1, 2 };

	public DragonBreathEffect()
	{
	}

	public override void Apply()
	{
		int totalDamage = _baseDamage[Ability.Level];

		BaseEffect effect = BattleApp.Instance.CurrentTarget.EffectWithType(typeof(BurningBuff));

		if(effect != null)
        {
			// Stacks are read before the new burn is applied. At level 2 with 3 stacks, damage is
			// 7 + 2 × 3 = 13.
			totalDamage += _bonusDamagePerStack[Ability.Level] * ((BurningBuff)effect).Stacks;
        }

		//Add the burning buff
		BattleApp.Instance.CurrentTarget.ApplyEffect(new BurningBuff(Ability, this));

		// The new stack is applied before this damage resolves but is not counted in it.
		BattleApp.Instance.ResolveDamage(totalDamage, BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Fire);
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_DRAGON_BREATH_DESCRIPTION, _baseDamage[level], _bonusDamagePerStack[level]);
	}
}
