/// <summary>
/// Deals wind damage to the unit it is attached to each time that unit's opponent draws a card. The
/// damage grows by StacksPerChargedSpell whenever the drawn card is a spell already at maximum
/// charges.
/// </summary>
public class LightningStormBuff : BaseEffect
{
    public int StacksPerChargedSpell;
    private int _currentStacks;
    public LightningStormBuff(int stacksPerChargedSpell, AbilityData ability, BaseEffect parentEffect)
    {
        StacksPerChargedSpell = stacksPerChargedSpell;
        Ability = ability;
        ParentEffect = parentEffect;
        Duration = 99;
    }

    public override void OnOpponentDrewCard(AbilityData data)
    {
        if ((data is Spell) && (data as Spell).Charges.IsMax)
        {
            _currentStacks += StacksPerChargedSpell;
        }
        // Damage fires on every draw, not only charged ones, using the running total; with 2 per
        // charged spell, a charged draw followed by a plain draw deals 2 and then 2.
        AttachedUnit.TakeDamage(_currentStacks, DamageType.Wind);
    }

    public override string EffectName()
    {
        return Strings.CARD_GATHERING_STORM;
    }

    public override string CustomDescription()
    {
        return Strings.CARD_GATHERING_STORM_DESCRIPTION;
    }

    public override string BuffRepresentation
    {
        get { return _currentStacks.ToString(); }
    }
    public override void Merge(BaseEffect effect)
    {
        // Only the per-spell increment is summed; stacks already gathered stay as they are on this
        // instance.
        StacksPerChargedSpell += (effect as LightningStormBuff).StacksPerChargedSpell;
    }
}
