/*
 * Playing the card attaches a Buff to the card's owner, with poison strength taken from the level
 * table. While the Buff is attached, it counts cards played while someone other than its holder is
 * the current player. From the fourth such card in a turn, every further card poisons that current
 * player. Merge adds poison levels together, so repeated casts stack into one buff whose counter
 * shows the total.
 */
using UnityEngine;

[System.Serializable]
public class AcidTrap : BaseEffect {
    /// <summary>
    /// Poison strength per card level, indexed by Ability.Level: levels 0 to 2 give 1, 2 and 3.
    /// </summary>
    private int[] _poisonLevel = new int[] { 1, 2, 3 };

    public override void Apply() {
        Ability.Owner.ApplyEffect(new Buff(_poisonLevel[Ability.Level], Ability, this));
    }

    public override string DescriptionForLevel(int level) {
        return string.Format(Strings.CARD_ACID_TRAP_DESCRIPTION, _poisonLevel[level]);
    }

    public class Buff : BaseEffect {
        public int PoisonLevel;

        private int _cardsPlayedThisTurn;

        public Buff(int poisonLevel, AbilityData ability, BaseEffect parent) {
            PoisonLevel = poisonLevel;
            Ability = ability;
            ParentEffect = parent;
            Duration = 99;
        }

        public override void BeforeTurn() {
            // Overriding BeforeTurn without calling the base resets the count each turn, but it
            // also means the base turn flag is never set, so AfterTurn never lowers Duration for
            // this buff.
            _cardsPlayedThisTurn = 0;
        }

        public override void AfterCardPlayed(AbilityData data) {
            if (BattleApp.Instance.CurrentPlayer != AttachedUnit) {
                _cardsPlayedThisTurn++;
                // Three plays leave the count at 3 with no effect; the fourth play makes it 4 and
                // applies poison, and so does every play after that in the same turn.
                if (_cardsPlayedThisTurn > 3) {
                    FMODUnity.RuntimeManager.PlayOneShot(Sounds.COMBAT_SELF_DAMAGE);
                    BattleApp.Instance.CurrentPlayer.ApplyEffect(new PoisonedEffect(PoisonLevel, this, Ability));
                }
            }
        }

        public override string BuffRepresentation {
            get {
                return PoisonLevel.ToString();
            }
        }

        public override string EffectName() {
            return Strings.CARD_ACID_TRAP;
        }

        public override void Merge(BaseEffect effect) {
            // Assumes the merged effect is also an AcidTrap.Buff; its poison is added, for example
            // 2 merged into 1 gives 3.
            PoisonLevel += ((Buff)effect).PoisonLevel;
        }
    }
}
