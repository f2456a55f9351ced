/*
 * Creates a sticker from a prefab, loads its icon, and chooses a background sprite from the given
 * color.
 */
using UnityEngine;

/// <summary>
/// Stickers are Tooltips that appear in the corner of a screen. These are typically
/// used as a reward that notifies the user what they previously did.
/// </summary>
public class Sticker : MonoBehaviour 
{
	public UnityEngine.UI.Image Icon;

	
	public static Sticker Show(string iconPath, Color color)
	{

        var instance = Prefab<Sticker>.CreatePrefab(Sprites.PREFAB_UI_PATH);
		instance.Icon.sprite = Resources.Load<Sprite>(iconPath);
		instance.UpdateStickerColor(color);
		return instance;
	}

	public void UpdateStickerColor(Color color)
	{
        // Requires a child named background with an Image.
        var image = transform.Find("background").gameObject.GetComponent<UnityEngine.UI.Image>();

        // Only Unity's six named colors select a sprite; any other color, such as orange, keeps
        // the prefab sprite and turns the background image black.
        if (color == Color.red)
        {
            image.sprite = Resources.Load<Sprite>(Sprites.STICKER_RED);
        }
        else if (color == Color.blue)
        {
            image.sprite = Resources.Load<Sprite>(Sprites.STICKER_BLUE);
        }
        else if (color == Color.green)
        {
            image.sprite = Resources.Load<Sprite>(Sprites.STICKER_GREEN);
        }
        else if (color == Color.yellow)
        {
            image.sprite = Resources.Load<Sprite>(Sprites.STICKER_YELLOW);
        }
        else if (color == Color.magenta)
        {
            image.sprite = Resources.Load<Sprite>(Sprites.STICKER_PURPLE);
        }
        else if (color == Color.gray)
        {
            image.sprite = Resources.Load<Sprite>(Sprites.STICKER_GRAY);
        }
        else
        {
            image.color = Color.black;
        }
	}

}
