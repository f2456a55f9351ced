/// <summary>
/// A debuff (IsBuff is false) that counts stacks. Each merge adds exactly one stack, whatever the
/// incoming effect holds. Each discard while it is attached to the current player removes one
/// stack. The effect is removed when the stacks reach zero.
/// </summary>
public class BurningBuff : BaseEffect
{

	public int Stacks;

	public BurningBuff(AbilityData ability, BaseEffect parentEffect)
	{
		Ability = ability;
		ParentEffect = parentEffect;
		Duration = 99;
		Stacks = 1;
	}

    public override bool IsBuff
    {
        get
        {
			return false;
        }
    }

    public override string EffectName()
	{
		return Strings.CARD_BURNING;
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_BURNING_DESCRIPTION);
	}

	public override string BuffRepresentation 
	{
		get {
			return Stacks.ToString();	
		}
	}

    public override void Merge(BaseEffect effect)
    {
		Stacks += 1;
    }

    public override void AfterCardDiscarded(AbilityData discardedCard)
    {
		// Discards only count down on the current player. On any other unit this handler does
		// nothing.
		if(AttachedUnit != BattleApp.Instance.CurrentPlayer)
        {
			return;
        }

		Stacks -= 1;

		if(Stacks == 0)
        {
			AttachedUnit.RemoveEffect(this);
        }
    }
}
