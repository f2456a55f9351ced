/// <summary>
/// Buff with a duration of 1 that, on each card drawn, passes its stored restore amount to
/// Charges.Update if the card is a spell.
/// </summary>
public class MagicDanceBuff : BaseEffect
{
    private int _chargesRestored;
    public MagicDanceBuff(int chargesRestored, AbilityData ability, BaseEffect parentEffect)
    {
        _chargesRestored = chargesRestored;
        Ability = ability;
        ParentEffect = parentEffect;
        Duration = 1;
    }

    public override void OnCardDrawn(AbilityData data)
    {
        // Non-spell cards make the cast yield null and are ignored.
        if (data as Spell != null)
        {
            (data as Spell).Charges.Update(_chargesRestored);
        }
    }

    public override string EffectName()
    {
        // Uses the card's own title as the effect name.
        return Ability.Title;
    }
}
