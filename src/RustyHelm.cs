/*
 * Card effect attaching a Buff to the current player. While attached, each discarded card gives
 * the player a BlockBuff of 1 to 3 by level.
 */
using System;
using UnityEngine;

[Serializable]
public class RustyHelm : BaseEffect {

    int[] _blockAmont = new int[] { 1, 2, 3 };

    public override void Apply() {
        BattleApp.Instance.CurrentPlayer.ApplyEffect(new Buff(_blockAmont[Ability.Level], Ability, this));
    }

    public override string DescriptionForLevel(int level) {
        return string.Format(Strings.CARD_RUSTY_HELM_DESCRIPTION, _blockAmont[level]);
    }

    public class Buff : BaseEffect {

        public int BlockAmount;

        public Buff(int blockAmount, AbilityData ability, BaseEffect parent) {
            BlockAmount = blockAmount;
            Ability = ability;
            ParentEffect = parent;
            // A duration of 99 keeps the buff for a long time.
            Duration = 99;
        }

        /// <summary>
        /// Fires only while the unit holding the buff is the current player.
        /// </summary>
        public override void AfterCardDiscarded(AbilityData discardedCard) {
            if (AttachedUnit != BattleApp.Instance.CurrentPlayer) {
                return;
            }
            // The RustyHelm effect is passed as the parent of each BlockBuff.
            AttachedUnit.ApplyEffect(new BlockBuff(BlockAmount, ParentEffect, Ability));
        }

		public override string BuffRepresentation {
			get {
				return BlockAmount.ToString();
			}
		}

		public override string EffectName() {
			return Strings.CARD_RUSTY_HELM;
		}

		/// <summary>
		/// Assumes a Buff. Two level-0 buffs merge into 2 block per discard.
		/// </summary>
		public override void Merge(BaseEffect effect) {
			BlockAmount += (effect as Buff).BlockAmount;
		}
	}
}
