/*
 * Absorbs incoming damage, using Duration as the remaining block points, and removes itself when
 * they run out. The empty AfterTurn keeps the points from ticking down at turn end.
 */
using UnityEngine;

[System.Serializable]
public class BlockBuff : BaseEffect {
    public BlockBuff(int amount, BaseEffect parentEffect, AbilityData ability)
    {
        Duration = amount;
        ParentEffect = parentEffect;
        Ability = ability;
    }

    public override string EffectName()
    {
        return Strings.CARD_BLOCK + " " + Duration;
    }

    public override string CustomDescription()
    {
        return string.Format(Strings.CARD_BLOCK_DESCRIPTION, Duration);
    }

    public override int BlockDamageIfApplicable(int damage)
    {
        // With 4 block against 6 damage, Duration becomes 0, the buff is removed and 2 damage
        // passes through; against 3 damage, 1 block remains and 0 passes.
        var amountAvailable = Duration;

        Duration = Mathf.Max(0, Duration - damage);

        if(View != null)
        {
            View.Sync();
        }

        if(Duration == 0)
        {
            AttachedUnit.RemoveEffect(this);
        }

        return Mathf.Max(0, damage - amountAvailable);
    }

    public override string SpriteName
    {
        get
        {
            return Sprites.CARD_BLOCK;
        }
    }

    public override void AfterTurn()
    {
    }
}
