using System;
using UnityEngine;

/// <summary>
/// Heals and makes the owner immune to ice damage until the end of its next turn.
/// </summary>
[Serializable]
public class Warmblooded : BaseEffect
{
	private int[] _healAmount = { 4, 6, 9 };

	[Serializable]
	class Buff : BaseEffect
	{
		public Buff(AbilityData ability, BaseEffect parentEffect)
		{
			Duration = 1;
			Ability = ability;
			ParentEffect = parentEffect;
		}

		public override DamageType Immunity
		{
			get { return DamageType.Ice; }
		}

		public override string EffectName()
		{
			return Strings.CARD_WARM_BLOODED;
		}
	}

	public override void Apply()
	{
		Ability.Owner.ApplyEffect(new Buff(Ability, this));
		Actions.Heal(Ability.Owner, _healAmount[Ability.Level]);
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_WARM_BLOODED_DESCRIPTION, _healAmount[level]);
	}
}
