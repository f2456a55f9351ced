/*
 * Card effect that attaches a Buff to the current player and then grants stamina at once. The Buff
 * raises the player's maximum stamina and adds stamina when resting. All three arrays are indexed
 * by ability level 0 to 2.
 */
using System;

[Serializable]
public class PirateBoots : BaseEffect {
	private int[] _maxStamina = new int[] { 1, 2, 3 };
	private int[] _equipStamina = new int[] { 4, 6, 8 };
	private int[] _restStamina = new int[] { 0, 1, 2 };

	public override void Apply()
	{
		// The Buff is attached before the immediate stamina grant.
		BattleApp.Instance.CurrentPlayer.ApplyEffect(new Buff(_maxStamina[Ability.Level], _restStamina[Ability.Level], Ability, this));
		BattleApp.Instance.CurrentPlayer.Stamina.Update(_equipStamina[Ability.Level]);
	}

	/// <summary>
	/// Level 0 has a rest bonus of 0, so its text has no rest value; higher levels use the super
	/// description with three values.
	/// </summary>
	public override string DescriptionForLevel(int level) {
		if (level == 0) {
			return string.Format(Strings.CARD_PIRATE_BOOTS_DESCRIPTION, _maxStamina[level], _equipStamina[level]);
		}
		return string.Format(Strings.CARD_PIRATE_BOOTS_SUPER_DESCRIPTION, _maxStamina[level], _restStamina[level], _equipStamina[level]);
	}

	/// <summary>
	/// Buff holding the bonus max stamina and rest stamina. It reports StaminaAmount as its
	/// displayed value.
	/// </summary>
	public class Buff : BaseEffect {
		public int StaminaAmount;
		public int RestAmount;
		public Buff(int staminaAmount, int restAmount, AbilityData ability, BaseEffect parent) {
			StaminaAmount = staminaAmount;
			RestAmount = restAmount;
			Ability = ability;
			ParentEffect = parent;
			// A duration of 99 keeps the buff for a long time.
			Duration = 99;
		}

		public override int BonusStaminaWhenResting
		{
			get {
				return RestAmount;
			}
		}

		public override string BuffRepresentation
		{
			get {
				return StaminaAmount.ToString();
			}
		}

		public override int MaxStaminaBonus
		{
			get {
				return StaminaAmount;
			}
		}

		/// <summary>
		/// StaminaAmount is zeroed first, so UpdateMax sets the unit's bonus max to 0 when the buff
		/// goes.
		/// </summary>
		public override void OnRemoval() {
			StaminaAmount = 0;

			UpdateMax();
		}

		private void UpdateMax() {
			// Needs AttachedUnit to be set, so it is only called from attach, removal and merge.
			AttachedUnit.Stamina.UpdateBonusMax(StaminaAmount);
		}

		public override void OnAttachToUnit() {
			UpdateMax();
		}

		public override string EffectName() {
			return Strings.CARD_PIRATE_BOOTS;
		}

		/// <summary>
		/// Assumes the incoming effect is a Buff. Merging a level-0 buff (1, 0) with a level-1 one
		/// (2, 1) gives 3 max stamina and 1 rest, then the bonus max is pushed again.
		/// </summary>
		public override void Merge(BaseEffect effect) {
			StaminaAmount    += (effect as Buff).StaminaAmount;
			RestAmount		 += (effect as Buff).RestAmount;
			UpdateMax();
		}
	}
}
