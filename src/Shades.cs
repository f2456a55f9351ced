/*
 * Card effect giving the owner a Buff that resists fire and wind damage by a fraction: 0.25, 0.5
 * or 0.75 by level.
 */
using System;
using UnityEngine;

[Serializable]
public class Shades : BaseEffect {
    public float[] ReductionAmount = new float[] { 0.25f, 0.5f, 0.75f };
    public override void Apply() {
		Ability.Owner.ApplyEffect(new Buff(ReductionAmount[Ability.Level], Ability, this));
	}

	public override string DescriptionForLevel(int level) {
        // The fraction is multiplied by 100 for text, so 0.5 shows as 50.
        return string.Format(Strings.CARD_SHADES_DESCRIPTION, ReductionAmount[level] * 100);
    }

    public class Buff : BaseEffect {
        public float ReductionAmount;
        public Buff(float reductionAmount, AbilityData ability, BaseEffect parentEffect) {
            ReductionAmount = reductionAmount;
            Ability = ability;
            ParentEffect = parentEffect;
            // A duration of 99 keeps the buff for a long time.
            Duration = 99;
        }

		public override string EffectName() {
            return Strings.CARD_SHADES;
		}

		public override string BuffRepresentation
		{
			get {
				return ReductionAmount * 100 + "%";
			}
		}

		/// <summary>
		/// Other damage types get 0 resistance.
		/// </summary>
		public override float DamageResistance(DamageType damageType) {
			if (damageType == DamageType.Fire || damageType == DamageType.Wind) {
				return ReductionAmount;
			}
			return 0;
		}

		/// <summary>
		/// The empty body keeps this buff's ReductionAmount and ignores the value of the incoming
		/// buff.
		/// </summary>
		public override void Merge(BaseEffect effect) {
		}
	}
}
