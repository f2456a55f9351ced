/// <summary>
/// Base reward card with tooltip text; Choose is the hook that applies the reward and does nothing
/// here.
/// </summary>
public class RewardCard : SimpleIconCard
{
    public string TooltipText;

    public RewardCard()
    {
    }

    public virtual void Choose()
    {
    }
}
