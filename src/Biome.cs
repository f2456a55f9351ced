/*
 * Describes one biome of a given BiomeType. It holds the monster and boss id lists for that biome
 * and derives every display value from the type alone. Name looks up a localized string keyed by
 * the enum name, and SpriteName builds a sprite path from that name. Three colour properties map
 * each type through a switch, and any type without a case falls back to red.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Biome
{
    public BiomeType Type;
    /// <summary>
    /// Both id lists start empty and are filled by whoever builds the biome; the constructor sets
    /// only the type.
    /// </summary>
    public List<string> MonsterIds = new List<string>();
    public List<string> BossIds = new List<string>();

    public Biome(BiomeType type)
    {
        this.Type = type;
    }

    public string Name
    {
        get
        {
            // The enum's name doubles as the string id, so BiomeType.cave looks up "cave".
            return Strings.StringById(Type.ToString());
        }
    }

    public string SpriteName
    {
        get
        {
            // The path is built under the ability icon path: for BiomeType.swamp the result is
            // that path followed by "swamp".
            return Sprites.ABILITY_ICON_PATH + Type.ToString();
        }
    }

    public Color OverlayColor
    {
        get
        {
            switch (Type)
            {
                case BiomeType.cave:
                    return Colors.OVERLAY_CAVE;
                case BiomeType.forest:
                    return Colors.OVERLAY_FOREST;
                case BiomeType.crypt:
                    return Colors.OVERLAY_CRYPT;
                case BiomeType.desert:
                    return Colors.OVERLAY_DESERT;
                case BiomeType.plains:
                    return Colors.OVERLAY_PLAINS;
                case BiomeType.swamp:
                    return Colors.OVERLAY_SWAMP;
                default:
                    return Color.red;
            }
        }
    }

    public Color ColorSplash
    {
        get
        {
            switch (Type)
            {
                case BiomeType.cave:
                    return Colors.COLOR_SPLASH_BLUE;
                case BiomeType.forest:
                    return Colors.COLOR_SPLASH_GREEN;
                case BiomeType.crypt:
                    return Colors.COLOR_SPLASH_PURPLE;
                case BiomeType.desert:
                    return Colors.COLOR_SPLASH_ORANGE;
                case BiomeType.plains:
                    return Colors.COLOR_SPLASH_TEAL;
                case BiomeType.swamp:
                    return Colors.COLOR_SPLASH_BROWN;
                default:
                    return Color.red;
            }
        }
    }

    /// <summary>
    /// Unlike the two properties above, these are Unity's built-in colours rather than entries from
    /// Colors.
    /// </summary>
    public Color StickerColor
    {
        get
        {
            switch (Type)
            {
                case BiomeType.cave:
                    return Color.red;
                case BiomeType.forest:
                    return Color.green;
                case BiomeType.crypt:
                    return Color.magenta;
                case BiomeType.desert:
                    return Color.green;
                case BiomeType.plains:
                    return Color.yellow;
                case BiomeType.swamp:
                    return Color.gray;
                default:
                    return Color.red;
            }
        }
    }
}
