/*
 * Block buff that absorbs incoming damage from a single pool, grows by a bonus each time a spell
 * is drawn, and removes itself once the pool is spent.
 */
using UnityEngine;

public class ManaShieldBuff : BaseEffect
{
    public int CurrentBlock;
    private int _bonusBlock;
    public ManaShieldBuff(int baseBlock, int bonusBlock, AbilityData ability, BaseEffect parentEffect)
    {
            CurrentBlock    = baseBlock;
            _bonusBlock     = bonusBlock;
            Ability         = ability;
            ParentEffect    = parentEffect;
            Duration        = 99;
    }

    /// <summary>
    /// Returns the damage that gets through: block 5 against 8 damage leaves 0 block, removes the
    /// buff and returns 3; against 3 damage it leaves 2 block and returns 0.
    /// </summary>
    public override int BlockDamageIfApplicable(int damage)
    {
        // The old block is kept so the overflow can still be computed after CurrentBlock is
        // lowered.
        int current = CurrentBlock;
        CurrentBlock = Mathf.Max(0, CurrentBlock - damage);

        if (View != null)
        {
            View.Sync();
        }

        if (CurrentBlock == 0)
        {
            AttachedUnit.RemoveEffect(this);
        }

        return Mathf.Max(0, damage - current);
    }

    public override string BuffRepresentation
    {
        get{ return CurrentBlock.ToString(); }
    }

    public override void OnCardDrawn(AbilityData data)
    {
        if (data is Spell)
        {
            // The view is resynced so the shown number follows the new block.
            CurrentBlock += _bonusBlock;
            if (View != null)
            {
                View.Sync();
            }
        }
    }

    public override string EffectName()
    {
		return Strings.CARD_MANASHIELD;
    }

    public override void Merge(BaseEffect effect)
    {
        // Only the block is summed; this instance keeps its own per-spell bonus.
        CurrentBlock += (effect as ManaShieldBuff).CurrentBlock;
    }
}
