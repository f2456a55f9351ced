/*
 * A bleeding debuff whose Amount damages its holder each time the holder plays a card. After each
 * hit Amount shrinks by 2, and when it reaches 0 the buff removes itself. Merging adds amounts,
 * and the icon counter and text show Amount instead of Duration.
 */
using UnityEngine;

[System.Serializable]
public class BleedBuff : BaseEffect
{
    public int Amount;

    public BleedBuff(int amount, BaseEffect parentEffect, AbilityData ability)
    {
        Amount = amount;
        ParentEffect = parentEffect;
        Ability = ability;
        Duration = 99;
    }

    public override bool IsBuff { get { return false; } }

    public override string CustomDescription()
    {
        return string.Format(Strings.BUFF_BLEEDING, Amount);
    }

    public override string SpriteName
    {
        get
        {
            return Sprites.BURNINGBLOOD;
        }
    }

    public override string BuffRepresentation
    {
        get
        {
            return Amount + string.Empty;
        }
    }

    public override string EffectName()
    {
        return Strings.BLEEDING;
    }

    public override void Merge(BaseEffect effect)
    {
        this.Amount += ((BleedBuff)effect).Amount;
    }

    public override void AfterCardPlayed(AbilityData data)
    {
        // Skips cards played by any other unit, and skips a holder already at 0 HP.
        if (data.Owner != AttachedUnit || (AttachedUnit != null && AttachedUnit.Hp.Current == 0))
        {
            if(AttachedUnit != null && AttachedUnit.Hp.Current == 0)
            {
                Debug.Log("decided not to apply bleed becasue target is dead");
            }

            return;
        }
        
        int amountToDeal = Amount;
        // With Amount 5 the holder takes 5, then 3, then 1; the last step clamps to 0 instead of
        // -1 and triggers removal.
        Amount = Mathf.Max(0, Amount - 2);
        
        Actions.SelfDamage(AttachedUnit, amountToDeal);

        if (Amount == 0 && AttachedUnit != null)
        {
            AttachedUnit.RemoveEffect(this);
        }
    }
}
