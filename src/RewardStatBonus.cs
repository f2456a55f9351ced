/// <summary>
/// Reward that adds Amount to the hero's health or stamina when chosen, depending on StatType.
/// </summary>
public class RewardStatBonus : RewardCard
{
    public StatType StatType;
    public int Amount;

    public RewardStatBonus()
    {
    }

    public override void Choose()
    {
        // Only Hp and Stamina grant anything; any other stat type does nothing.
        switch (this.StatType)
        {
            case StatType.Hp: this.GainHealth(); break;
            case StatType.Stamina: this.GainStamina(); break;
            default: break;
        }
    }

    private void GainHealth()
    {
        Session.Instance.Hero.GainLevelUpHealthBonus(this.Amount, true);
    }

    private void GainStamina()
    {
        Session.Instance.Hero.GainLevelUpStaminaBonus(this.Amount);
    }
}
