/// <summary>
/// Reward that, when chosen, inserts a free upgrade encounter at index 0 of the session's encounter
/// deck.
/// </summary>
public class RewardFreeUpgrade : RewardCard
{
    public RewardFreeUpgrade()
    {
    }

    public override void Choose()
    {
        Session.Instance.Encounters.InsertCard(0, new FreeUpgradeEncounter());
    }
}
