/*
 * Grants one extra unit of time and attaches a buff to the card's owner that, the first time a hit
 * would bring the owner to zero HP or below, leaves the owner at 1 HP instead. It then removes the
 * buff, removes the card from the owner's cards and banished pile, and grants an Immune effect.
 */
using FMODUnity;

[System.Serializable]
public class KrumitsSignetRing : BaseEffect
{
    public override void Apply()
    {
        BattleApp.Instance.AddTime(1);
        Ability.Owner.ApplyEffect(new Buff(this, Ability));
    }

    public override string DescriptionForLevel(int level)
    {
        return Strings.CARD_KRUMITS_SIGNET_RING_DESCRIPTION;
    }

    public class Buff : BaseEffect
    {
        public Buff(BaseEffect parent, AbilityData ability)
        {
            Duration = 99;
            ParentEffect = parent;
            Ability = ability;
        }

        public override int ProcessDamageReceived(int damageReceived)
        {
            // The check is >= so exactly lethal damage also triggers it; for example, Hp 5 with 8
            // incoming returns 4, leaving 1 HP.
            if (damageReceived >= Ability.Owner.Hp.Current)
            {
                damageReceived = Ability.Owner.Hp.Current - 1;
                // Removing the buff makes the save fire once, and the two card removals take the
                // card out of the owner's cards and banished pile.
                Ability.Owner.RemoveEffect(this);
                Ability.Owner.RemoveCard(Ability);
                Ability.Owner.Banished.RemoveCard(Ability);

                RuntimeManager.PlayOneShot(Sounds.BATTLE_VICTORY);

                Ability.Owner.ApplyEffect(new Immune(this, Ability));
                return damageReceived;
            }

            return damageReceived;
        }

        public override string BuffRepresentation
        {
            get { return string.Empty; }
        }

        public override string EffectName()
        {
            return Strings.CARD_KRUMITS_SIGNET_RING;
        }

        /// <summary>
        /// Merging another instance changes nothing on this one.
        /// </summary>
        public override void Merge(BaseEffect effect)
        {
        }
    }
}
