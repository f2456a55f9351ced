/// <summary>
/// An AI-driven unit: the DumbAi is created and attached in the constructor and is told when a
/// turn's first card is set. LevelUpTo scales the base stats by the unit's flags, and Copy builds a
/// fresh monster from the template fields.
/// </summary>
public class Monster : Unit
{
    public bool IsExtraHealth = false;
    public bool IsExtraStrong = false;
    public bool IsBoss = false;
    public bool IsDeathProcessed = false;
    public bool IsDemon = false;

    public Monster() : base()
    {
        this.Ai = new DumbAi();
        this.Ai.Attach(this);
    }

    protected override void OnFirstCardOfTurn()
    {
        this.Ai.OnStartTurn();
    }

    public override void LevelUpTo(int newLevel)
    {
        base.LevelUpTo(newLevel);

        // The multipliers compound and truncate after each step. For a boss that is also extra
        // strong and extra health, 100 HP becomes 130, then 188, then 244.
        if (IsExtraStrong)
        {
            this.Hp.UpdateMax((int)(this.Hp.Max * 1.3f));
            this.Hp.SetToMax();
        }

        if (IsBoss)
        {
            this.Hp.UpdateMax((int)(this.Hp.Max * 1.45f));
            this.Hp.SetToMax();

            this.Speed.UpdateMax(this.Speed.Max + 1);
            this.Speed.SetToMax();
        }

        if (IsExtraHealth)
        {
            this.Hp.UpdateMax((int)(this.Hp.Max * 1.3f));
            this.Hp.SetToMax();
        }
    }

    /// <summary>
    /// Level, stats and cards are not carried over, and the copy gets its own AI. StartingBuffs
    /// shares the same card references.
    /// </summary>
    public Monster Copy()
    {
        Monster m = new Monster();
        m.Id = this.Id;

        m.Name = this.Name;
        m.SpriteName = this.SpriteName;
        m.IsBoss = this.IsBoss;
        m.IsExtraStrong = this.IsExtraStrong;
        m.IsExtraHealth = this.IsExtraHealth;
        m.StartingBuffs.AddRange(this.StartingBuffs);
        m.IsDemon = this.IsDemon;
        m.Resistance = this.Resistance;
        m.Weakness = this.Weakness;

        return m;
    }
}
