/// <summary>
/// Buff with a duration of 2 that, each time a card is discarded while its holder is the current
/// player, gives the holder a FocusBuff carrying the stored attack bonus.
/// </summary>
public class ObserveBuff : BaseEffect
{
    private int _attackBonus;

    public ObserveBuff(int attackBonus, AbilityData ability, BaseEffect parentEffect)
    {
        Duration = 2;
        _attackBonus = attackBonus;
        Ability = ability;
        ParentEffect = parentEffect;
    }

    public override void AfterCardDiscarded(AbilityData discardedCard)
    {
        // Discards made while the other unit is the current player grant nothing.
        if (AttachedUnit != BattleApp.Instance.CurrentPlayer)
        {
            return;
        }
        AttachedUnit.ApplyEffect(new FocusBuff(_attackBonus, Ability, this));
    }

    public override string EffectName()
    {
        return Strings.CARD_OBSERVE;
    }

    public override void Merge(BaseEffect effect)
    {
        // Only durations add, so two fresh instances give 4; the attack bonus stays that of this
        // instance.
        Duration += (effect as ObserveBuff).Duration;
    }
}
