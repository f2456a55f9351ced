/*
 * Places a Fear.Buff debuff on the current target. The debuff watches the target's stamina. The
 * first time a stamina update reports zero, it queues a timeline task that deals its stored dark
 * damage and removes it. Repeated casts merge by summing the damage.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Fear : BaseEffect
{
	int[] _damage = { 6, 10, 14 };

	public Fear()
	{
	}

	public override void Apply()
	{
		BattleApp.Instance.CurrentTarget.ApplyEffect(new Buff(_damage[Ability.Level],Ability,this));
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_FEAR_DESCRIPTION, _damage[level]);
	}

	[System.Serializable]
	public class Buff : BaseEffect
	{
		public int DamageAmount;

		public Buff(int damageAmount, AbilityData ability, BaseEffect parentEffect)
		{
			DamageAmount = damageAmount;
			Ability = ability;
			ParentEffect = parentEffect;

			Duration = 99;
		}

		public override void OnAttachToUnit()
        {
			// Subscribes when attached. OnRemoval unsubscribes, and the handler also unsubscribes
			// itself on the first zero, so the damage is queued at most once.
			AttachedUnit.Stamina.Updated += Stamina_Updated;
        }

        private void Stamina_Updated(int newValue)
        {
			if (newValue == 0 && AttachedUnit != null)
			{
				AttachedUnit.Stamina.Updated -= Stamina_Updated;
				
				Timeline.Instance.QueueAction(new Task().SetAction(task =>
                {
					// The unit may be gone by the time the queued task runs. The task still
					// reports completion in that case.
					if(AttachedUnit == null)
                    {
						 task.NotifyCompletion();
						return;
					}

					AttachedUnit.TakeDamage(DamageAmount,DamageType.Dark);

					// Checked again because AttachedUnit may be null after TakeDamage.
					if (AttachedUnit != null)
					{
						AttachedUnit.RemoveEffect(this);
					}

                    FMODUnity.RuntimeManager.PlayOneShot(Sounds.COMBAT_SPELL_DARK);

                    task.NotifyCompletion();
                }));
			}
        }

		public override void OnRemoval()
        {
            if (AttachedUnit != null)
            {
				AttachedUnit.Stamina.Updated -= Stamina_Updated;
			}
        }

        public override string BuffRepresentation
		{
			get
			{
				return DamageAmount + string.Empty;
			}
		}

        public override bool IsBuff
        {
            get
            {
				return false;
            }
        }

        public override string EffectName()
		{
			return Strings.CARD_FEAR;
		}

		public override void Merge(BaseEffect effect)
		{
			// Example: two level 0 casts merge into one debuff that deals 6 + 6 = 12.
			DamageAmount += ((Buff)effect).DamageAmount;
		}
    }
}
