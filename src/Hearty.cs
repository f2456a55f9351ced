/*
 * Gives the card's owner a one-turn Buff with immunity to DamageType.Basic. It then raises the
 * owner's stamina by 2, 4 or 6 and shows that gain as floating text over the owner's view.
 */
using System;
using UnityEngine;

[Serializable]
public class Hearty : BaseEffect
{
    private int[] _staminaGained = {2, 4, 6};

    /// <summary>
    /// A nested effect private to this card. Its Merge adds the durations, so two casts give
    /// Duration 2 of immunity.
    /// </summary>
    class Buff : BaseEffect
    {
        public Buff(AbilityData ability, BaseEffect parentEffect)
        {
            Duration = 1;
            Ability = ability;
            ParentEffect = parentEffect;
        }

        public override DamageType Immunity
        {
            get { return DamageType.Basic; }
        }

        public override string EffectName()
        {
            return Strings.CARD_HEARTY;
        }

        public override void Merge(BaseEffect effect)
        {
            Duration += (effect as Buff).Duration;
        }
    }

	public Hearty()
	{
	}

	public override void Apply()
	{
	    Ability.Owner.ApplyEffect(new Buff(Ability, this));
	    Ability.Owner.Stamina.Update(_staminaGained[Ability.Level]);
	    SCT.Show(string.Format(Strings.SCT_STAMINA, _staminaGained[Ability.Level]), Color.white, Ability.Owner.View.gameObject);
	}

    public override string DescriptionForLevel(int level)
    {
		return string.Format(Strings.CARD_HEARTY_DESCRIPTION, _staminaGained[level]);
	}

}
