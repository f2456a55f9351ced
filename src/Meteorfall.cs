/*
 * Places a buff with a duration of 1 on the current player. In its BeforeTurn callback, the buff
 * removes itself, shows a meteor over the current target and deals 16 physical damage to it. If
 * the holder first takes 16 or more attack damage, the buff is removed early and no meteor falls.
 */
using System;
using DG.Tweening;
using UnityEngine;

[Serializable]
public class Meteorfall : BaseEffect
{
    /// <summary>
    /// These are separate constants, so the cancel threshold and the hit damage can be changed
    /// independently.
    /// </summary>
    private static readonly int DAMAGE_UNTIL_CANCELED = 16;
    private static readonly int METEOR_DAMAGE = 16; 

    public override void Apply()
    {
        BattleApp.Instance.CurrentPlayer.ApplyEffect(new Buff(Ability, this));
    }

    public override string DescriptionForLevel(int level)
    {
        return string.Format(Strings.CARD_METEORFALL_DESCRIPTION, DAMAGE_UNTIL_CANCELED);
    }

    public class Buff : BaseEffect
    {
        private int _damageUntilCanceled;
        public Buff(AbilityData ability, BaseEffect parentEffect)
        {
            Ability = ability;
            Duration = 1;
            ParentEffect = parentEffect;
            _damageUntilCanceled = DAMAGE_UNTIL_CANCELED;
        }

        public override string CustomDescription()
        {
            // Shows the fixed threshold, while BuffRepresentation shows how much remains.
            return string.Format(Strings.CARD_METEORFALL_DESCRIPTION, DAMAGE_UNTIL_CANCELED);
        }

        public override string EffectName()
        {
            return Strings.CARD_METEORFALL;
        }

        public override string BuffRepresentation
        {
            get { return _damageUntilCanceled.ToString(); }
        }

        public override void OnAttackDamageReceived(int damage)
        {
            // Attack damage counts down the threshold: hits of 10 then 7 leave -1, so the buff is
            // removed before it fires.
            _damageUntilCanceled -= damage;

            if (_damageUntilCanceled <= 0)
            {
                AttachedUnit.RemoveEffect(this);
            }
        }

        public override void BeforeTurn()
        {
            // It removes itself first, then shows the meteor and hits whoever is the current
            // target at that moment.
            AttachedUnit.RemoveEffect(this);

            GameObject meteor = Prefab<GameObject>.Create("meteor", Sprites.PREFAB_UI_PATH);
            Ui.MoveToModal(meteor.gameObject);
            meteor.gameObject.transform.position = BattleApp.Instance.CurrentTarget.View.gameObject.transform.position;

            // Uses TakeDamage directly with the fixed damage rather than resolving it through
            // BattleApp.
            BattleApp.Instance.CurrentTarget.TakeDamage(METEOR_DAMAGE, DamageType.Physical);
        }

        /// <summary>
        /// Merging another instance leaves this one unchanged.
        /// </summary>
        public override void Merge(BaseEffect effect)
        {
        }
    }
}
