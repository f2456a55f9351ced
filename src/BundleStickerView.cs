/*
 * Holds a tinted sticker image with an icon on top. Show instantiates it from the UI prefab path
 * and loads the icon through ResourceCache rather than Resources.Load, leaving parenting to the
 * caller.
 */
using UnityEngine;
using UnityEngine.UI;

public class BundleStickerView : MonoBehaviour
{
    public Image StickerImage;
    public Image Icon;

    /// <summary>
    /// Sets the sticker's colour, the icon sprite and a 0.8 scale.
    /// </summary>
    public static BundleStickerView Show(string iconSprite, Color stickerColor)
    {
        var bundleStickerView = Prefab<BundleStickerView>.CreatePrefab(Sprites.PREFAB_UI_PATH);

        bundleStickerView.StickerImage.color = stickerColor;
        bundleStickerView.Icon.sprite = ResourceCache.Instance.GetSprite(iconSprite);
        bundleStickerView.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1);

        return bundleStickerView;
    }
}
