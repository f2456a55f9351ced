/*
 * Applies a DaggerBuff to the ability's owner. While it is attached, each drawn card titled as a
 * slash grants the holder bonus stamina and shows a floating "+N" text. Repeated casts merge by
 * summing the bonus.
 */
using System;
using UnityEngine;

[System.Serializable]
public class DaggerEffect : BaseEffect
{
	int[] _bonusStamina = { 1, 2, 3 };

	public DaggerEffect()
	{
	}

    public override void Apply()
    {
		// Targets Ability.Owner, not BattleApp's current player.
		Ability.Owner.ApplyEffect(new DaggerBuff(_bonusStamina[Ability.Level], Ability, this));
    }

    public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_DAGGER_DESCRIPTION, _bonusStamina[level]);
	}


	public class DaggerBuff : BaseEffect
	{
		public int BonusStamina;

		public DaggerBuff(int bonusStamina, AbilityData ability, BaseEffect parentEffect)
		{
			BonusStamina = bonusStamina;
			Ability = ability;
			ParentEffect = parentEffect;
			Duration = 99;
		}

        public override void OnCardDrawn(AbilityData data)
        {
            // Matches by title string, so only cards whose Title equals the slash string trigger
            // the bonus.
            if( data.Title.Equals(Strings.CARD_SLASH))
            {
				AttachedUnit.Stamina.Update(BonusStamina);
				Ui.ShowSct(AttachedUnit.View.gameObject, Color.white,"+" + BonusStamina);
            }
        }

        public override string EffectName()
		{
			return Strings.CARD_DAGGER;
		}

		public override string BuffRepresentation
		{
			get
			{
				return string.Empty;
			}
		}

        public override void Merge(BaseEffect effect)
        {
			// Example: a level 0 cast followed by a level 2 cast gives 1 + 3 = 4 stamina per slash
			// drawn.
			BonusStamina += ((DaggerBuff)effect).BonusStamina;
        }
    }
}
