/// <summary>
/// Pairs a name with a sprite name, both passed to the constructor.
/// </summary>
public class Location
{
	public string SpriteName;
	public string Name;
	
	public Location(string name, string spriteName)
	{
		Name = name;
		SpriteName = spriteName;
	}
}
