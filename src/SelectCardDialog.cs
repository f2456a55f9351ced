/*
 * Shows action and cancel buttons for one card, along with the card's tooltip, and raises
 * ActionTaken or Cancelled through a keyed debounce. Show creates the dialog and sets the button
 * title that Start reads; an empty title hides the action button. Cancel always dismisses the
 * dialog, while an action leaves dismissal to whoever handles it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SelectCardDialog : MonoBehaviour
{
    public Shade Shade;
    public GameObject CardAnchor;
    public Button ActionButton;
    public Button CancelButton;

    public string ActionButtonTitle;
    public AbilityData Data;
    public delegate void OnActionHandler();
    public event OnActionHandler ActionTaken;
    public delegate void OnCancelHandler();
    public event OnCancelHandler Cancelled;

    void Start()
    {
        if(string.IsNullOrEmpty(ActionButtonTitle))
        {
            ActionButton.gameObject.SetActive(false);
        }
        else
        {
            ActionButton.onClick.AddListener(() => { OnAction(); });
            ActionButton.GetComponentInChildren<Text>().text = ActionButtonTitle;
        }

        CancelButton.onClick.AddListener(() => { OnCancel(); });

        // Both buttons pop in from 2.5 times their size to normal in 0.15 s.
        ActionButton.transform.localScale = new Vector3(2.5f, 2.5f, 1);
        ActionButton.transform.DOScale(new Vector3(1, 1, 1), 0.15f);
        CancelButton.transform.localScale = new Vector3(2.5f, 2.5f, 1);
        CancelButton.transform.DOScale(new Vector3(1, 1, 1), 0.15f);

        Singleton<TooltipManager>.Instance.Show(Data);
    }

    private void OnAction()
    {
        if (ActionTaken != null)
        {
            // Debounced under its own key, and only when something is subscribed.
            Singleton<DebounceHelper>.Instance.Debounce("select_card_action", () =>
            {
                ActionTaken();
            });
        }
    }
    private void OnCancel()
    {
        if(Cancelled != null)
        {
            Singleton<DebounceHelper>.Instance.Debounce("select_card_cancel", () =>
            {
                Cancelled();
            });
        }

        // Runs even when nothing is subscribed to Cancelled.
        Dismiss();
    }

    public static SelectCardDialog Show(string actionButtonTitle)
    {
        var dialog = Prefab<SelectCardDialog>.CreatePrefab(Sprites.PREFAB_UI_PATH);

        dialog.ActionButtonTitle = actionButtonTitle;

        return dialog;
    }

    /// <summary>
    /// The action button's 0.5 s drop destroys the whole dialog when it ends, after the cancel
    /// button's 0.3 s drop has finished.
    /// </summary>
    public void Dismiss()
    {
        Shade.FadeOut();
        Destroy(ActionButton.gameObject.GetComponent<Jitter>());
        Destroy(CancelButton.gameObject.GetComponent<Jitter>());
        ActionButton.transform.DOMoveY(ActionButton.GetY() - 500, 0.5f).SetEase(Ease.InQuad).OnComplete(() =>
        {
            Destroy(gameObject);
        });

        CancelButton.transform.DOMoveY(CancelButton.GetY() - 500, 0.3f).SetEase(Ease.InQuad);
        Singleton<TooltipManager>.Instance.Dismiss();
    }
}
