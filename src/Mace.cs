/*
 * Applying this equipment attaches a buff to the owner. After any attack dealing at least 4
 * damage, the buff puts a BleedBuff on the current target carrying its BleedAmount (1, 2 or 3 by
 * level).
 */
using Fabric;
using Fabric.Crashlytics;
using FMODUnity;
using UnityEngine;

[System.Serializable]
public class Mace : BaseEffect
{
    private int[] _bleedAmount = { 1, 2, 3 };
    public override void Apply()
    {
        Ability.Owner.ApplyEffect(new Buff(_bleedAmount[Ability.Level], Ability, this));
    }

	public override string DescriptionForLevel(int level) 
	{
		return string.Format(Strings.CARD_MACE_DESCRIPTION, _bleedAmount[level]);
	}

	private class Buff : BaseEffect
	{
		public int BleedAmount;
	    public Buff(int bleedAmount, AbilityData ability, BaseEffect parentEffect)
	    {
			BleedAmount             = bleedAmount;
	        Ability                 = ability;
	        ParentEffect            = parentEffect;
	        Duration                = 99;
	    }

		public override string BuffRepresentation
		{
			get { return string.Empty; }
		}

		public override string EffectName()
		{
			return Strings.CARD_MACE;
		}

		public override void OnAttackDamageDealt(int damage)
		{
		    // The threshold is a fixed 4 at every level, so a 3-damage attack adds no bleed.
		    if (damage >= 4)
		    {
		        // A missing target is reported to Crashlytics and skipped rather than
		        // dereferenced.
		        if (BattleApp.Instance.CurrentTarget == null)
		        {
                    Crashlytics.RecordCustomException("null target", "target was null whne trying to apply mace buff", "none");
                    return;
            }

                // No bleed is put on a target already at 0 HP.
                if (BattleApp.Instance.CurrentTarget.Hp.Current == 0)
		        {
		            return;
		        }

                BattleApp.Instance.CurrentTarget.ApplyEffect(new BleedBuff(BleedAmount,this,Ability));
		    
			}
		}

	    public override void Merge(BaseEffect effect)
	    {
	        // Bleed amounts add up; for example, a level 1 buff (2) merged with a level 0 one (1)
	        // bleeds 3.
	        BleedAmount += (effect as Buff).BleedAmount;
	    }
	}
}
