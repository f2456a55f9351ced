using System;
using UnityEngine;

/// <summary>
/// Weapon: while equipped, attacks deal more damage.
/// </summary>
[Serializable]
public class SwordEffect : BaseEffect
{
	private int[] _bonusDamage = { 1, 2, 3 };

	public override void Apply()
	{
		Ability.Owner.ApplyEffect(new Buff(_bonusDamage[Ability.Level], Ability, this));
	}

	/// <summary>
	/// The same text at every level; AbilityFactory.Sword also sets it as the card's Description.
	/// </summary>
	public override string DescriptionForLevel(int level)
	{
		return Strings.CARD_SWORD_DESCRIPTION;
	}

	[Serializable]
	public class Buff : BaseEffect
	{
		public int BonusDamage;

		public Buff(int bonusDamage, AbilityData ability, BaseEffect parentEffect)
		{
			BonusDamage = bonusDamage;
			Ability = ability;
			ParentEffect = parentEffect;
			Duration = 99;
		}

		public override int BonusAttackDamage()
		{
			return BonusDamage;
		}

		public override string BuffRepresentation
		{
			get { return BonusDamage.ToString(); }
		}

		public override string EffectName()
		{
			return Strings.CARD_SWORD;
		}

		/// <summary>
		/// Stacking adds the bonuses: 1 + 2 gives 3 more damage.
		/// </summary>
		public override void Merge(BaseEffect effect)
		{
			BonusDamage += (effect as Buff).BonusDamage;
		}
	}
}
