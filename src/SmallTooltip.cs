using UnityEngine;
using DG.Tweening;

public class SmallTooltip : MonoBehaviour
{
    public UnityEngine.UI.Text Info;

    /// <summary>
    /// Starts at zero scale and grows to full size in 0.2s. Dismiss shrinks it back, then destroys
    /// it.
    /// </summary>
    public static SmallTooltip Show(string info)
    {
        var tooltip = Prefab<SmallTooltip>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        tooltip.Info.text = info;
        Ui.MoveToModal(tooltip.gameObject);

        tooltip.gameObject.transform.localScale = Vector3.zero;
        tooltip.gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f)
            .SetEase(Ease.InQuad);

        return tooltip;
    }

    public void Dismiss()
    {
        gameObject.transform.DOScale(new Vector3(0f, 0f, 0f), 0.2f)
            .SetEase(Ease.InQuad)
            .OnComplete(() => Destroy(gameObject));
    }
}
