/*
 * Builds a modal tooltip with a title and body text from a UI prefab, places it 600 units above
 * the main camera's Y, and grows it from zero scale. Text goes through a stored delegate, so Show
 * and later UpdateText calls format it the same way; by default the delegate copies the two
 * strings into Title and Info. Dismiss shrinks the tooltip and then destroys it, once only.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ToolTipWithTitle : MonoBehaviour
{
    public Text Title;
    public Text Info;
    /// <summary>
    /// Set by Show and called with this tooltip, the title and the info; UpdateText reuses it, so a
    /// custom writer given to Show also applies to later updates.
    /// </summary>
    public Action<ToolTipWithTitle, string, string> TextSetFunction;

    /// <summary>
    /// Set on the first Dismiss so repeated calls don't start a second shrink tween or a second
    /// Destroy.
    /// </summary>
    private bool _isDismissing;

    /// <summary>
    /// Passes the ability's Title and Description to the two-string Show with the default text
    /// writer.
    /// </summary>
    public static ToolTipWithTitle Show(AbilityData data)
    {
        var tt = Show(data.Title, data.Description);

        return tt;
    }

    public static ToolTipWithTitle Show(string title, string info, Action<ToolTipWithTitle, string, string> textSetFunction = null)
    {
        var prefab = Prefab<ToolTipWithTitle>.CreatePrefab(Sprites.PREFAB_UI_PATH);

        // With no custom writer, a lambda assigns title and info straight to the two Text fields.
        if (textSetFunction == null)
        {
            textSetFunction = (tt, t, i) =>
            {
                tt.Title.text = t;
                tt.Info.text = i;
            };
        }

        prefab.TextSetFunction = textSetFunction;
        prefab.TextSetFunction(prefab, title, info);

        Ui.MoveToModal(prefab.gameObject);

        // Starts at zero scale and grows to full size over 0.2 seconds with a quad ease-in.
        prefab.gameObject.transform.localScale = Vector3.zero;
        prefab.gameObject.transform.DOScale(new Vector3(1, 1, 1), 0.2f).SetEase(Ease.InQuad).OnComplete(() =>
        {
            var explaination = KeywordExtractor.KeywordExplanationForString(info);

            if (!string.IsNullOrEmpty(explaination))
            {
            }
        });
        prefab.gameObject.SetY(Camera.main.GetY() + 600);

        return prefab;
    }

    public void AnimateIn()
    {
        gameObject.transform.localScale = Vector3.zero;
        gameObject.transform.DOScale(new Vector3(1, 1, 1), 0.1f).SetEase(Ease.InQuad);
    }

    public void UpdateText(string title, string info)
    {
        TextSetFunction(this, title, info);
    }

    public void Dismiss()
    {
        if (_isDismissing)
        {
            return;
        }

        _isDismissing = true;
        // Destroy runs in the tween's completion callback, so the object stays alive for the
        // 0.1-second shrink.
        gameObject.transform.DOScale(new Vector3(0, 0, 0), 0.1f).SetEase(Ease.InQuad).OnComplete(() => { Destroy(gameObject); });
    }

    public ToolTipWithTitle Target(GameObject target)
    {
        return this;
    }
}
