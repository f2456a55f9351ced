/*
 * Shows a tooltip with an icon, title and message, built from one of two prefab names in the UI
 * prefab path. It then slides down into view from above the top of the camera. The three Show
 * methods differ only in the prefab they use and where their strings come from, and all of them
 * finish in AnimateIn. Dismiss destroys the tooltip at once with no animation.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TooltipView : MonoBehaviour
{
    public Image Icon;
    public Text Title;
    public Text Info;

    private static readonly string TOOLTIP_WITH_ICON = "abilityTooltip";
    private static readonly string TUTORIAL_TOOLIP = "tutorialTooltip";

    public static TooltipView ShowAbility(AbilityData data)
    {
        var prefab = Prefab<GameObject>.Create(TOOLTIP_WITH_ICON, Sprites.PREFAB_UI_PATH).GetComponent<TooltipView>();

        prefab.Title.text = data.Title;
        prefab.Info.text = data.Description;

        // data.Sprite is used as a Resources path, and the loaded sprite becomes the icon.
        prefab.Icon.sprite = Resources.Load<Sprite>(data.Sprite);

        AnimateIn(prefab);

        return prefab;
    }

    public static TooltipView ShowTutorial(string characterSprite, string title, string message)
    {
        var prefab = Prefab<GameObject>.Create(TUTORIAL_TOOLIP, Sprites.PREFAB_UI_PATH).GetComponent<TooltipView>();

        prefab.Title.text = title;
        prefab.Info.text = message;
        prefab.Icon.sprite = Resources.Load<Sprite>(characterSprite);

        AnimateIn(prefab);

        return prefab;
    }

    /// <summary>
    /// Uses the same prefab as ShowAbility but takes the icon path and both texts as plain strings.
    /// </summary>
    public static TooltipView ShowSimple(string icon, string title, string message)
    {
        var prefab = Prefab<GameObject>.Create(TOOLTIP_WITH_ICON, Sprites.PREFAB_UI_PATH).GetComponent<TooltipView>();

        prefab.Title.text = title;
        prefab.Info.text = message;
        prefab.Icon.sprite = Resources.Load<Sprite>(icon);

        AnimateIn(prefab);

        return prefab;
    }

    private static void AnimateIn(TooltipView view)
    {
        Ui.MoveToModal(view.gameObject);
        // Starts 500 units above the camera's top edge (camera Y plus orthographic size), then
        // moves over 0.2 seconds to that top edge minus CameraUtil.PercentOfOrthoSize(0.2f); with
        // camera Y 0 and size 960 it starts at 1460.
        view.gameObject.SetY(Camera.main.GetY() + Camera.main.orthographicSize + 500);
        view.gameObject.transform.DOLocalMoveY(Camera.main.GetY() + Camera.main.orthographicSize - CameraUtil.PercentOfOrthoSize(0.2f), 0.2f);
    }

    public void Dismiss()
    {
        Destroy(gameObject);
    }
}
