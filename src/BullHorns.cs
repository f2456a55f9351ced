/*
 * Bull Horns applies a long-lasting Buff to the current player. That Buff counts each time its
 * holder takes self-damage. On the holder's next dealt attack damage, it converts the count into
 * that many AngryBuffs, each carrying BonusDamageAmount. An AngryBuff adds its bonus through
 * BonusAttackDamage and removes itself once attack damage is dealt. Repeated Bull Horns casts
 * merge by summing the bonus.
 */
using System;
using UnityEngine;

[Serializable]
public class BullHorns : BaseEffect
{
    int[] _bonusDamageAmount = { 2, 4, 6 };

    public BullHorns()
    {

    }

    public override void Apply()
    {
        BattleApp.Instance.CurrentPlayer.ApplyEffect(new Buff(_bonusDamageAmount[Ability.Level], Ability, this));
    }

    public override string DescriptionForLevel(int level)
    {
        return string.Format(Strings.CARD_BULL_HORNS_DESCRIPTION, _bonusDamageAmount[level]);
    }

    public class Buff : BaseEffect
    {
        public int BonusDamageAmount;
        /// <summary>
        /// Counts damage taken since the last dealt attack. It is reset to zero once the angry
        /// buffs have been granted.
        /// </summary>
        int _pendingAngerBuffsToAdd;

        public Buff(int bonusDamageAmount, AbilityData ability, BaseEffect parent)
        {
            BonusDamageAmount = bonusDamageAmount;
            Ability = ability;
            ParentEffect = parent;
            Duration = 99;
        }

        public override string BuffRepresentation
        {
            get
            {
                return BonusDamageAmount.ToString();
            }
        }

        public override string EffectName()
        {
            return Strings.CARD_BULL_HORNS;
        }

        public override void OnSelfDamageTaken()
        {
            _pendingAngerBuffsToAdd += 1;
        }

        public override void OnAttackDamageDealt(int damage)
        {
            // Example: if the holder is hit twice and then attacks, two AngryBuffs of
            // BonusDamageAmount each are applied.
            for(int i=0; i < _pendingAngerBuffsToAdd; i++)
            {
                AttachedUnit.ApplyEffect(new AngryBuff(BonusDamageAmount, Ability, ParentEffect));
            }

            _pendingAngerBuffsToAdd = 0;
        }

        public override void Merge(BaseEffect effect)
        {
            // Merging sums the bonuses. Level 0 on top of level 1 gives 4 + 2 = 6. The cast
            // assumes the merged effect is a Buff.
            BonusDamageAmount += ((Buff)effect).BonusDamageAmount;
        }
    }

    public class AngryBuff : BaseEffect
    {
        public int BonusDamage;

        public AngryBuff(int bonusDamage, AbilityData ability, BaseEffect parent)
        {
            BonusDamage = bonusDamage;
            Ability = ability;
            ParentEffect = parent;
            Duration = 99;
        }

        public override string EffectName()
        {
            return Strings.CARD_ANGRY;
        }

        public override string BuffRepresentation
        {
            get
            {
                return BonusDamage.ToString();
            }
        }

        public override int BonusAttackDamage()
        {
            return BonusDamage;
        }

        public override void OnAttackDamageDealt(int damage)
        {
            // Removes itself after dealing attack damage, so each angry buff lasts only until one
            // attack lands.
            AttachedUnit.RemoveEffect(this);
        }

        public override string CustomDescription()
        {
            return string.Format(Strings.CARD_ANGRY_DESCRIPTION, BonusDamage);
        }
    }
}
