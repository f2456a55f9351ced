/*
 * Equipping the trident puts a Buff on the card's owner, and its BonusAttackDamage adds to
 * attacks.
 */
using System;
using UnityEngine;

/// <summary>
/// Weapon: while equipped, attacks deal more damage.
/// </summary>
[Serializable]
public class Trident : BaseEffect
{
	/// <summary>
	/// The bonus at each level is one more than the sword's at the same level.
	/// </summary>
	private int[] _bonusDamage = { 2, 3, 4 };

	public override void Apply()
	{
		Ability.Owner.ApplyEffect(new Buff(_bonusDamage[Ability.Level], Ability, this));
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_TRIDENT_DESCRIPTION, _bonusDamage[level]);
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
			// Duration is 99, the same as the staff and sword buffs.
			Duration = 99;
		}

		public override int BonusAttackDamage()
		{
			return BonusDamage;
		}

		public override string BuffRepresentation
		{
			// The bonus number is what is shown for the buff.
			get { return BonusDamage.ToString(); }
		}

		public override string EffectName()
		{
			return Strings.CARD_TRIDENT;
		}

		/// <summary>
		/// Stacking adds the bonuses: 2 + 3 gives 5 more damage.
		/// </summary>
		public override void Merge(BaseEffect effect)
		{
			// The cast assumes the merged effect is also a Trident Buff.
			BonusDamage += (effect as Buff).BonusDamage;
		}
	}
}
