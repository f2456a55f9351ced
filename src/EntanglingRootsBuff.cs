/*
 * A debuff with Duration 1 that gives its holder -2 BonusStaminaWhenResting. It is shown under the
 * entangled name and description.
 */
using UnityEngine;

public class EntanglingRootsBuff : BaseEffect
{
    public EntanglingRootsBuff(AbilityData ability, BaseEffect parentEffect)
    {
        Ability = ability;
        ParentEffect = parentEffect;
        Duration = 1;
    }

    public override bool IsBuff
    {
        get
        {
            return false;
        }
    }

    public override int BonusStaminaWhenResting
    {
        get
        {
            return -2;
        }
    }

    /// <summary>
    /// Merge is empty, so a second application neither stacks the penalty nor extends the duration.
    /// </summary>
    public override void Merge(BaseEffect effect)
    {
        //nothing
    }

    public override string EffectName()
    {
        return Strings.CARD_ENTANGLED;
    }

    public override string CustomDescription()
    {
        return Strings.CARD_ENTANGLED_DESCRIPTION;
    }
}
