/*
 * A debuff that turns any healing its unit receives into 0 while Duration is above 0. Duration
 * works as a count of blocked heals: each OnHealed call lowers it by one and each merge raises it
 * by one. Example: applied twice, it blocks two heals, and from then on it lets heals through.
 */
using System;
using UnityEngine;

[Serializable]
public class ForsakenBuff : BaseEffect
{

    public ForsakenBuff(BaseEffect parentEffect, AbilityData ability)
	{
	    Duration = 1;
	    ParentEffect = parentEffect;
	    Ability = ability;
	}

	public override string CustomDescription()
	{
	    // The plural time word is used only above 1, so 0 and 1 both use the singular.
	    if (Duration > 1)
	    {
		    return string.Format(Strings.CARD_FORSAKEN_DESCRIPTION, Duration, Strings.TIME_PLURAL);
		}

		return string.Format(Strings.CARD_FORSAKEN_DESCRIPTION, Duration, Strings.TIME_SINGULAR);
	}

	public override int ModifyHealingReceived(int healing)
    {
        if (Duration > 0)
        {
            return 0;
        }

        return healing;
    }

    public override void OnHealed()
    {
        // Each heal spends one charge, down to 0. At 0 the view is hidden, but the effect itself
        // stays attached.
        Duration = Math.Max(0, Duration - 1);
        if (Duration == 0 && View != null)
        {
            View.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// This override leaves Duration unchanged at turn end, so OnHealed is what lowers it here.
    /// </summary>
    public override void AfterTurn()
    {

    }

    public override string EffectName()
    {
        return Strings.CARD_FORSAKEN;
    }

    public override bool IsBuff { get { return false; } }

    public override string BuffRepresentation
    {
        // Shows "-" once all charges are spent.
        get { return Duration > 0 ? Duration.ToString() : "-"; }
    }
    
    public override string SpriteName
    {
        get
        {
            return Sprites.CARD_HEX;
        }
    }

    public override void Merge(BaseEffect effect)
    {
        // Each merge adds exactly one charge and ignores the other effect's Duration.
        Duration++;
    }
}
