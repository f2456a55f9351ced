/// <summary>
/// Lists six biome kinds; cave comes first, so it is the default value.
/// </summary>
public enum BiomeType
{
	cave,
	crypt,
	desert,
	forest,
	plains,
	swamp
}
