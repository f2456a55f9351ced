/*
 * Equipping the staff puts a Buff with a duration of 99 on the card's owner, and its
 * BonusSpellDamage reports extra spell damage.
 */
using System;
using UnityEngine;

/// <summary>
/// Caster weapon: while equipped, spells deal more damage.
/// </summary>
[Serializable]
public class StaffEffect : BaseEffect
{
	private int[] _bonusSpellDamage = { 1, 2, 3 };

	public override void Apply()
	{
		// The buff goes on the card's owner, with this card and effect as its source.
		Ability.Owner.ApplyEffect(new Buff(_bonusSpellDamage[Ability.Level], Ability, this));
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_STAFF_DESCRIPTION, _bonusSpellDamage[level]);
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

		public override int BonusSpellDamage()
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
			return Strings.CARD_STAFF;
		}

		public override void Merge(BaseEffect effect)
		{
			// Stacking adds the bonuses: 1 + 3 gives 4 more spell damage. The cast assumes the
			// other effect is also a Staff Buff.
			BonusDamage += (effect as Buff).BonusDamage;
		}
	}
}
