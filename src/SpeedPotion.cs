using System;

/// <summary>
/// Gives the drinker two more actions this turn, the same at every level.
/// </summary>
[Serializable]
public class SpeedPotion : Potion
{
	public override void Apply()
	{
		BattleApp.Instance.AddTime(2);
	}

	public override string DescriptionForLevel(int level)
	{
		return Strings.CARD_POTION_SPEED_DESCRIPTION;
	}
}
