/*
 * Card effect giving the ability's owner a Buff, with amounts set by level. When attack damage
 * comes from a card that is not a Spell, the current player heals and the current target loses
 * stamina.
 */
using System;
using UnityEngine;

[Serializable]
public class Scythe : BaseEffect {
    int[] _healthRestored = new int[] { 1, 2, 3 };
    int[] _staminaDrained = new int[] { 1, 2, 3 };
    public override void Apply() {
		Ability.Owner.ApplyEffect(new Buff(_healthRestored[Ability.Level], _staminaDrained[Ability.Level], Ability, this));
	}

	public override string DescriptionForLevel(int level) {
        return string.Format(Strings.CARD_SCYTHE_DESCRIPTION, _healthRestored[level], _staminaDrained[level]);
    }

    [Serializable]
    public class Buff : BaseEffect {
		public int StaminaDrained;
		public int HealthRestored;
		/// <summary>
		/// Takes health first and stamina second, the reverse of the field order.
		/// </summary>
		public Buff(int healthRestored, int staminaDrained, AbilityData ability, BaseEffect parentEffect) {
            HealthRestored = healthRestored;
			StaminaDrained = staminaDrained;
            Ability = ability;
            ParentEffect = parentEffect;
            // A duration of 99 keeps the buff for a long time.
            Duration = 99;
        }

		public override string BuffRepresentation
		{
			get {
				return HealthRestored.ToString();
			}
		}

		public override string EffectName() {
			// Uses the ability's own title as its name.
			return Ability.Title;
		}

		/// <summary>
		/// Assumes a Buff. Merging level 2 with level 0 gives heal 4 and drain 4.
		/// </summary>
		public override void Merge(BaseEffect effect) {
			StaminaDrained += (effect as Buff).StaminaDrained;
			HealthRestored += (effect as Buff).HealthRestored;
		}

		public override void OnAttackDamageDealt(int damage) {
			var currently = BattleApp.Instance.CurrentPlayer.CurrentCard;
			// A Spell as the current card gives no heal or drain.
			if (currently is Spell) {
				return;
			}
			Actions.Heal(BattleApp.Instance.CurrentPlayer, HealthRestored);
			// A negative update takes stamina from the current target.
			Actions.UpdateStamina(BattleApp.Instance.CurrentTarget, -StaminaDrained);
		}
	}
}
