/// <summary>
/// Lists what a cost is paid in: stamina, mana, or nothing.
/// </summary>
public enum CostType
{
	Stamina,
	Mana,
	None
}
