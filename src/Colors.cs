/*
 * Holds the game's palette as static readonly Unity colours and matching rich-text strings.
 * Colours are given either as 0–1 floats or through FromRGB255, which scales 0–255 channel values.
 * The ABILITY_ entries alias splash colours declared earlier, and the _HEX and _TAG strings supply
 * colour and bold markup for text.
 */
using UnityEngine;

public class Colors
{
        
    /// <summary>
    /// Divides each channel by 255 and leaves alpha at 1, as Unity's three-argument Color
    /// constructor does; for example (42, 64, 144) becomes about (0.165, 0.251, 0.565).
    /// </summary>
    public static Color FromRGB255(int r, int g, int b) { return new Color(r / 255.0f, g / 255.0f, b / 255.0f); }

    public static readonly Color KEYWORD = new Color(.7f, .7f, 1.0f);

    public static readonly Color HEALTH = new Color(0.96862745098039f, 0.152911190119942f, 0.247058823529412f);
    public static readonly Color STAMINA = new Color(0.152941176470588f, 0.96862745098039f, 0.505882352941176f);
    public static readonly Color MANA = new Color(0.0f, 0.0f, 0.65f);
    public static readonly Color GOLD = new Color(.5f, .5f, 0.0f);
    public static readonly Color XP = new Color(.65f, 0.0f, 0.65f);

    public static readonly Color REJECT = new Color(.65f, 0.0f, 0.0f);
    public static readonly Color APPROVE = new Color(0.0f, .65f, 0.0f);

    public static readonly Color CARD_BACK_HERO = Colors.FromRGB255(42, 64, 144);
    public static readonly Color CARD_BACK_MONSTER = Colors.FromRGB255(135, 0, 0);

	public static readonly Color BUFF = Colors.FromRGB255(148, 255, 175);
    public static readonly Color BUFF_SHADOW = Colors.FromRGB255(78, 165, 105);
	public static readonly Color DEBUFF = Colors.FromRGB255(109, 255, 109);
    public static readonly Color DEBUFF_SHADOW = Colors.FromRGB255(262, 94, 32);

    /// <summary>
    /// The splash colours feed Biome.ColorSplash and the ability aliases below.
    /// </summary>
    public static readonly Color COLOR_SPLASH_RED = new Color(1.0f, 0.427451f, 0.427451f);
    public static readonly Color COLOR_SPLASH_BLUE = new Color(0.5647058823529412f, 0.5647058823529412f, 1.0f);
    public static readonly Color COLOR_SPLASH_ORANGE = new Color(1.0f, 0.75f, 0.1f);
    public static readonly Color COLOR_SPLASH_PURPLE = Colors.FromRGB255(203, 128, 200);
    public static readonly Color COLOR_SPLASH_BROWN = Colors.FromRGB255(221, 164, 102);
    public static readonly Color COLOR_SPLASH_TEAL = Colors.FromRGB255(156, 255, 230);
    public static readonly Color COLOR_SPLASH_GREEN = Colors.FromRGB255(148, 255, 175);
    public static readonly Color COLOR_SPLASH_GRAY = Colors.FromRGB255(186, 186, 186);
    public static readonly Color COLOR_SPLASH_SHADOW = Colors.FromRGB255(112, 104, 139);
    public static readonly Color COLOR_SPLASH_YELLOW = Colors.FromRGB255(255, 243, 146);
    public static readonly Color COLOR_SPLASH_PINK = Colors.FromRGB255(255, 141,  190);

	public static readonly Color COLOR_BLUE_GRAY = Colors.FromRGB255(229, 242, 255);
	public static readonly Color COLOR_SICK_GREEN = Colors.FromRGB255(214, 255, 120);

    /// <summary>
    /// These aliases read fields declared above them. Static initializers run in textual order, so
    /// moving a source field below its alias would leave the alias with the default all-zero
    /// colour.
    /// </summary>
    public static readonly Color ABILITY_OFFENSE = COLOR_SPLASH_RED;
    public static readonly Color ABILITY_EQUIPMENT = COLOR_SPLASH_BROWN;
    public static readonly Color ABILITY_UTILITY = COLOR_SPLASH_PURPLE;
    public static readonly Color ABILITY_MANA = COLOR_SPLASH_BLUE;
    public static readonly Color ABILITY_RESTORATIVE = Color.white;
    public static readonly Color ABILITY_DEFENSIVE = Colors.FromRGB255(109, 216, 136);
    public static readonly Color ABILITY_FIRE = COLOR_SPLASH_ORANGE;
    public static readonly Color ABILITY_ICE = COLOR_SPLASH_PURPLE;
    public static readonly Color ABILITY_ELECTRICITY = COLOR_SPLASH_YELLOW;
    public static readonly Color ABILITY_HOLY = COLOR_SPLASH_PINK;
    public static readonly Color ABILITY_SHADOW = COLOR_SPLASH_SHADOW;
    public static readonly Color ABILITY_POISON = COLOR_SICK_GREEN;

	/// <summary>
	/// Biome.OverlayColor uses these, one for each biome type that has a case there.
	/// </summary>
	public static readonly Color OVERLAY_CAVE = Colors.FromRGB255(149, 149, 244);
	public static readonly Color OVERLAY_CRYPT = Colors.FromRGB255(244, 149, 237);
	public static readonly Color OVERLAY_DESERT = Colors.FromRGB255(244, 198, 149);
	public static readonly Color OVERLAY_FOREST = Colors.FromRGB255(156, 244, 149);
	public static readonly Color OVERLAY_PLAINS = Colors.FromRGB255(149, 228, 244);
	public static readonly Color OVERLAY_SWAMP = Colors.FromRGB255(235, 255, 149);

    public static readonly string HEALTH_HEX = "#ff7777";
    /// <summary>
    /// Built once at type initialization into an opening Unity rich-text tag,
    /// "&lt;color=#ff7777&gt;". The caller appends the text and its own closing "&lt;/color&gt;",
    /// which this class does not define.
    /// </summary>
    public static readonly string HEALTH_TAG = "<color=" + HEALTH_HEX + ">";

	public static readonly string STAMINA_HEX = "#77ff77";
    public static readonly string STAMINA_TAG = "<color=" + STAMINA_HEX + ">";

    /// <summary>
    /// MANA, GOLD and XP have hex values but no prebuilt tag, so callers that need markup build it
    /// from these.
    /// </summary>
    public static readonly string MANA_HEX = "#0000aa";

    public static readonly string GOLD_HEX = "#888800";
    public static readonly string XP_HEX = "#aa00aa";

    public static readonly string APPROVE_HEX = "#77ff77";
    public static readonly string REJECT_HEX = "#ff7777";

    public static readonly string APPROVE_TAG = "<color=" + APPROVE_HEX + ">";
    public static readonly string REJECT_TAG = "<color=" + REJECT_HEX + ">";

    /// <summary>
    /// Opening and closing bold tags for rich text, meant to wrap a span as MU + text + MUX.
    /// </summary>
    public static readonly string MU = "<b>";
    public static readonly string MUX = "</b>";
}
