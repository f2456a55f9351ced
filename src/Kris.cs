/*
 * Gives the current player a nested Buff that poisons the battle's current target on the first
 * non-spell attack of each turn. The Buff holds the poison amount and a once-per-turn flag.
 */
using System;
using FMODUnity;
using UnityEngine;

[Serializable]
public class Kris : BaseEffect
{
	private int[] _poisonAmount = {2, 3, 4};

    public class Buff : BaseEffect
    {
        /// <summary>
        /// Set on the first qualifying attack and cleared in AfterTurn, so the buff poisons at most
        /// once per turn.
        /// </summary>
        private bool _hasAppliedThisTurn;

		public int PoisonAmount;

        public Buff(int poisonAmount, AbilityData ability, BaseEffect parentEffect)
        {
	        PoisonAmount = poisonAmount;
	        Ability = ability;
	        ParentEffect = parentEffect;

            // Merges add the poison amounts: a level 0 cast and then a level 1 cast give 2 + 3 = 5
            // poison per trigger.
            Duration = 99;
        }

        public override void OnAttackTarget(Unit attacker, Unit defender, AbilityData card)
        {
	        // No check on the attacker is made here. The poison goes onto
	        // BattleApp.Instance.CurrentTarget, and the defender argument is not used.
	        if (card is Spell == false && _hasAppliedThisTurn == false)
	        {
		        _hasAppliedThisTurn = true;
		        BattleApp.Instance.CurrentTarget.ApplyEffect(new PoisonedEffect(PoisonAmount, this, Ability));
		        RuntimeManager.PlayOneShot(Sounds.COMBAT_DEBUFF_NO_DAMAGE);
		    }
        }

        public override void AfterTurn()
        {
            // Clears the flag and leaves Duration as it is.
            _hasAppliedThisTurn = false;
        }

        public override string BuffRepresentation
        {
            get { return PoisonAmount.ToString(); }
        }

        public override string EffectName() {

            return Strings.CARD_KRIS;
        }

        public override void Merge(BaseEffect effect)
        {
            PoisonAmount += (effect as Buff).PoisonAmount;
        }
    }

	public Kris()
	{
	}

	public override void Apply()
    {
        BattleApp.Instance.CurrentPlayer.ApplyEffect(new Buff(_poisonAmount[Ability.Level], Ability, this));
    }

    public override string DescriptionForLevel(int level)
    {
		return string.Format(Strings.CARD_KRIS_DESCRIPTION, _poisonAmount[level]);
	}
}
