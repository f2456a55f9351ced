/*
 * Runs a take/cancel button pair: each click raises ActionTaken or Canceled unless IsDisabled is
 * set. On Start the take button slides in along Z from 250 units back. The cancel button appears
 * 0.15 seconds later and does the same, with both durations scaled by the timeline's animation
 * multiplier. Dismiss blocks input, slides the two buttons apart sideways and destroys them.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TreasureEncounterButtons : MonoBehaviour
{
    public GameObject TakeButtonRoot;
    public Button TakeButton;
    public GameObject CancelButtonRoot;
    public Button CancelButton;

    public event OnActionHandler ActionTaken;
    public delegate void OnActionHandler();

    public event OnCancelHandler Canceled;
    public delegate void OnCancelHandler();

    /// <summary>
    /// Once true, clicks are ignored; Dismiss sets it so neither event can fire during the exit
    /// animation.
    /// </summary>
    public bool IsDisabled;

    private void Start()
    {
        TakeButton.onClick.AddListener(() =>
        {
            if (IsDisabled) { return; }

            if (ActionTaken != null) { ActionTaken(); }
        });

        CancelButton.onClick.AddListener(() =>
        {
            if (IsDisabled) { return; }

            if (Canceled != null) { Canceled(); }
        });

        // Pushed 250 units back on Z, then tweened to Z -5.
        TakeButtonRoot.transform.localPosition += new Vector3(0, 0, -250);
        TakeButtonRoot.transform.DOLocalMoveZ(-5, 0.3f * Timeline.Instance.AnimationMultiplier);

        // Hidden first; a zero-length tween delayed 0.15 seconds sets Z to -250 and reveals the
        // button, so its entrance trails the take button.
        CancelButtonRoot.gameObject.SetActive(false);
        CancelButtonRoot.transform.DOLocalMoveZ(-250, 0).SetDelay(0.15f).OnComplete(() =>
        {
            CancelButtonRoot.gameObject.SetActive(true);
            CancelButtonRoot.transform.DOLocalMoveZ(-5, 0.3f * Timeline.Instance.AnimationMultiplier);
        });
    }

    public void Dismiss()
    {
        IsDisabled = true;

        TakeButtonRoot.transform.DOLocalMoveX(TakeButtonRoot.transform.localPosition.x + 500, 0.2f);
        // The take root is destroyed when its own tween ends; the whole object goes when the
        // cancel root's delayed tween completes.
        TakeButtonRoot.transform.DOLocalMoveZ(-250, 0.1f * Timeline.Instance.AnimationMultiplier).OnComplete(() =>
        {
            Destroy(TakeButtonRoot.gameObject);
        });

        CancelButtonRoot.transform.DOLocalMoveX(CancelButtonRoot.transform.localPosition.x - 500, 0.2f);
        CancelButtonRoot.transform.DOLocalMoveZ(-250, 0.1f * Timeline.Instance.AnimationMultiplier).SetDelay(0.1f).OnComplete(() =>
        {
            Destroy(gameObject);
        });
    }
}
