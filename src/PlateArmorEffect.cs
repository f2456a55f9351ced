/*
 * Card effect giving the ability's owner a PlateArmorBuff with damage reduction 1, 2 or 3 by
 * level. The buff also lowers stamina gained when resting by one.
 */
using System;

[Serializable]
public class PlateArmorEffect : BaseEffect {
    int[] _damageReduction = new int[] { 1, 2, 3 };

    public override void Apply() {
		// Targets Ability.Owner rather than BattleApp's current player.
		Ability.Owner.ApplyEffect(new PlateArmorBuff(_damageReduction[Ability.Level], Ability, this));
	}

	public override string DescriptionForLevel(int level) {
		return string.Format(Strings.CARD_PLATE_ARMOR_DESCRIPTION, _damageReduction[level]);
	}

	/// <summary>
	/// Buff that lasts 99 and carries a fixed damage reduction.
	/// </summary>
	public class PlateArmorBuff : BaseEffect {

        int _damageReduction;

        public PlateArmorBuff(int damageReduction, AbilityData ability, BaseEffect parentEffect) {
            this._damageReduction = damageReduction;
			Ability = ability;
			ParentEffect = parentEffect;
			Duration = 99;
        }

		public override int BonusStaminaWhenResting
		{
			get {
				// A fixed cost of one stamina when resting, whatever the level.
				return -1;
			}
		}

        public override int BonusDamageReduction() {
			return _damageReduction;
		}

        public override string EffectName() {
			return Strings.CARD_PLATE_ARMOR;
		}

        public override string CustomDescription() {
            // Reuses the card's description text with the stored reduction.
            return string.Format(Strings.CARD_PLATE_ARMOR_DESCRIPTION, _damageReduction);
        }

        public override string BuffRepresentation
        {
            get {
                // An empty string, unlike buffs here that show their amount.
                return string.Empty;
            }
        }
    }
}
