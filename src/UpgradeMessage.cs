/*
 * Shows an ability's next-level effect text and fades the title and the text together, in or out.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeMessage : MonoBehaviour
{
    public Text Title;
    public Text Text;

    /// <summary>
    /// Each Text snaps to its start alpha with a zero-length fade, then fades over 0.35 seconds:
    /// arriving goes from 0 to 1 after a 0.2-second delay, leaving goes from 1 to 0 at once.
    /// </summary>
    public void Fade(bool isArriving)
    {
        var finalValue = isArriving ? 1 : 0;
        var initialValue = finalValue == 1 ? 0 : 1;
        var delay = isArriving ? 0.2f : 0.0f;

        Text.DOFade(initialValue, 0).OnComplete(() =>
        {
            Text.DOFade(finalValue, 0.35f).SetDelay(delay);
        });

        Title.DOFade(initialValue, 0).OnComplete(() =>
        {
            Title.DOFade(finalValue, 0.35f).SetDelay(delay);
        });
    }

    public static UpgradeMessage DisplayWithAbility(AbilityData data)
    {
        var prefab = Prefab<UpgradeMessage>.CreatePrefab(Sprites.PREFAB_UI_PATH);

        // Describes level data.Level + 1, so a level-2 ability shows its level-3 effect.
        prefab.Text.text = data.Effect.DescriptionForLevel(data.Level + 1);

        return prefab;
    }
}
