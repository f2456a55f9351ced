/*
 * Shows the current turn's recap on a sheet of paper that slides in from the right. Clicking or
 * dragging the paper opens it to full view. Start lays out one row per recap card in a scroll
 * pane, each holding a small ability card and a played mark, and wires the continue button to the
 * next-turn manager. Opening moves the paper to the origin, fades in the shade and shows the
 * cancel button; cancelling reverses those steps. _isRecapVisible keeps the open and close paths
 * from overlapping.
 */
using DG.Tweening;
using FMODUnity;
using UnityEngine;
using UnityEngine.UI;

public class TurnRecapDialog : MonoBehaviour
{
    /// <summary>
    /// Base duration of the open and close moves, multiplied by
    /// Timeline.Instance.AnimationMultiplier.
    /// </summary>
    private readonly float PAPER_MOVE_ANIMATION_TIME = 0.5f;

    /// <summary>
    /// The paper's resting local position; closing the recap returns it here.
    /// </summary>
    private Vector3 _startPosition;

    public Shade Shade;
    public GameObject Paper;
    public GameObject PaperWithContents;
    public GameObject CardAnchor;
    public GameObject ContinueButtonRoot;
    public GameObject ScrollPane;

    public Button ContinueButton;
    public Button CancelButton;

    /// <summary>
    /// True from the start of the open animation until the close animation completes; it guards
    /// ShowRecapDialog and gates Update.
    /// </summary>
    private bool _isRecapVisible;

    private bool _isDragging;
    private Vector3? _previousMousePosition;
    private float _distanceDragged;

    private void Start()
    {
        Shade.gameObject.SetActive(false);

        _startPosition = PaperWithContents.transform.localPosition;

        ContinueButtonRoot.transform.localPosition += new Vector3(0, 0, -200);
        ContinueButtonRoot.transform.DOLocalMoveZ(-20, 0.5f);

        PaperWithContents.transform.localPosition += new Vector3(500, 0, 0);
        PaperWithContents.transform.DOLocalMove(_startPosition, 0.5f);

        // A drag on the paper opens the recap if it isn't already open.
        PaperWithContents.GetComponent<SwipeNotifier>().Dragged += TurnRecapDialog_Dragged;

        ContinueButton.onClick.AddListener(() =>
        {
            Singleton<NextTurnManager>.Instance.Continue();
        });

        // Hidden until the recap opens.
        CancelButton.gameObject.SetActive(false);
        CancelButton.onClick.AddListener(() => { OnCancel(); });

        Paper.GetComponent<ClickMonitorBehavior>().Clicked += TurnRecapDialog_Clicked;

        RenderCards();
    }

    private void TurnRecapDialog_Dragged()
    {
        if (!_isRecapVisible)
        {
            ShowRecapDialog();
        }
    }

    private void RenderCards()
    {
        var height = 0f;

        foreach (var data in Singleton<Session>.Instance.CurrentRecap.AllCards)
        {
            var row = RecapRow.Show(data);
            row.gameObject.transform.SetParent(ScrollPane.gameObject.transform);
            row.gameObject.transform.localPosition = Vector3.zero;
            row.gameObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
            row.gameObject.transform.SetParent(ScrollPane.transform);

            // The card view is created at the row anchor's world position, then parented to the
            // row and scaled to 30%.
            var cardView = Ui.ShowAbilityView(row.AbilityCardAnchor.transform.position, data);
            cardView.gameObject.Parent(row.gameObject);
            cardView.gameObject.transform.localRotation = Quaternion.Euler(Vector3.zero);

            cardView.gameObject.transform.localScale = new Vector3(0.3f, 0.3f, 1);

            // The played mark depends on membership in CurrentRecap.Played; the card is then
            // removed from both Played and Skipped, so those lists shrink as rows are rendered.
            row.MarkAsPlayed(Singleton<Session>.Instance.CurrentRecap.Played.Contains(data));

            Singleton<Session>.Instance.CurrentRecap.Played.Remove(data);
            Singleton<Session>.Instance.CurrentRecap.Skipped.Remove(data);

            height -= row.Height;
        }

        // The pane is 250 units tall per card plus 250, so 4 cards give 1250; the width is kept.
        ScrollPane.GetComponent<RectTransform>().sizeDelta = new Vector2(ScrollPane.GetComponent<RectTransform>().sizeDelta.x, Singleton<Session>.Instance.CurrentRecap.AllCards.Count * 250 + 250);
    }

    private void OnCancel()
    {
        RuntimeManager.PlayOneShot(Sounds.RECAP_CLOSE);

        Shade.FadeOut();
        // State resets only in the completion callback, so a click during the close move still
        // sees _isRecapVisible true and can't reopen mid-move.
        PaperWithContents.transform.DOLocalMove(_startPosition, PAPER_MOVE_ANIMATION_TIME * Timeline.Instance.AnimationMultiplier).OnComplete(() =>
        {
            CancelButton.gameObject.SetActive(false);
            _isRecapVisible = false;
            Shade.gameObject.SetActive(false);
        });
    }

    private void ShowRecapDialog()
    {
        if (_isRecapVisible)
        {
            return;
        }

        RuntimeManager.PlayOneShot(Sounds.BUTTON_CLICK);
        RuntimeManager.PlayOneShot(Sounds.RECAP_OPEN);

        _isRecapVisible = true;
        CancelButton.gameObject.SetActive(true);
        PaperWithContents.transform.DOLocalMove(Vector3.zero, PAPER_MOVE_ANIMATION_TIME * Timeline.Instance.AnimationMultiplier);
        Shade.FadeIn();
        Shade.gameObject.SetActive(true);
    }

    private void TurnRecapDialog_Clicked()
    {
        ShowRecapDialog();
    }

    private void Update()
    {
        if (!_isRecapVisible)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            _isDragging = true;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            _previousMousePosition = null;
            _isDragging = false;
            _distanceDragged = 0;
        }
    }
}
