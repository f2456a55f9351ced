/// <summary>
/// Reward that adds its ability to the hero's deck when chosen; the constructor copies the card's
/// title, sprite, colour and tooltip from the ability data.
/// </summary>
public class RewardAbilityCard : RewardCard
{
    public AbilityData Data;

    public RewardAbilityCard(AbilityData data)
    {
        this.Data = data;
        this.Title = data.TitleWithCardLevel;
        this.SpritePath = data.Sprite;
        this.ColorSplash = data.SplashColor;
        this.TooltipText = data.Description;
    }

    public override void Choose()
    {
        Session.Instance.Hero.Deck.AddCard(this.Data);
    }
}
