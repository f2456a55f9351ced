/*
 * Swipeable choice card. While dragged, it follows the pointer's x within 100 units of
 * StartPosition, tilts one degree per 10 units of offset and reports Dragged each frame. Releasing
 * it past 80 units raises Swiped with 1 or -1; otherwise the card slides back. StartPosition is
 * taken in Start, or after the flip ends when a CardView is present and IsNoFlip is false, and
 * Finish ends interaction, fades the card downward and destroys it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class ChoiceView : MonoBehaviour, IDragHandler, IEndDragHandler
{
    private bool _isDragging = false;
    private readonly float MAX_DISTANCE = 100f;
    /// <summary>
    /// This is compared against the x offset in world units, so of the 100-unit range a swipe needs
    /// more than 80.
    /// </summary>
    private readonly float DISTANCE_PERCENTAGE_TRESHOLD = 80f;

    public delegate void OnDragHandler(float directionGradient);
    public event OnDragHandler Dragged;

    public Vector3 StartPosition;
    public bool IsDisabled;
    public bool IsLeftSwipeDisabled;
    public bool IsRightSwipeDisabled;
    public bool IsNoFlip;

    public delegate void OnSwipeHandler(int direction);
    public event OnSwipeHandler Swiped;

    void Start()
    {
        var view = this.gameObject.GetComponent<CardView>();
        // When a flip will run, StartPosition is read only after it completes, once the card has
        // slid back from its 400-unit detour.
        if (view != null && !IsNoFlip)
            view.FlippedAnimationCompleted += View_FlippedAnimationCompleted;
        else
            StartPosition = this.gameObject.transform.position;
    }

    void View_FlippedAnimationCompleted(CardView view)
    {
        StartPosition = this.gameObject.transform.position;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (IsDisabled)
            return;
        // This only sets the flag; Update moves the card each frame while it is set.
        _isDragging = true;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (IsDisabled)
            return;

        _isDragging = false;
        Vector3 offsetPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, this.gameObject.transform.position.y, -150));
        float left = Mathf.Clamp(offsetPos.x, StartPosition.x - MAX_DISTANCE, StartPosition.x + MAX_DISTANCE);
        // The decision uses the position Update last set: at StartPosition.x + 85 the card swipes
        // right, and at +60 it slides back.
        var positionDifference = this.gameObject.transform.position.x - StartPosition.x;
        // With no Swiped listener, even a long drag just slides back.
        if (positionDifference > DISTANCE_PERCENTAGE_TRESHOLD && Swiped != null)
        {
            Swiped(1);
        }
        else if (positionDifference < -DISTANCE_PERCENTAGE_TRESHOLD && Swiped != null)
        {
            Swiped(-1);
        }
        else
        {
            Reset();
        }
    }

    public void Reset()
    {
        this.gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
        // Only x and y return to the start, and z stays as it is.
        this.gameObject.transform.DOMove(new Vector3(StartPosition.x, StartPosition.y, this.gameObject.transform.position.z), 0.15f);
    }

    public void Finish()
    {
        // Clearing Swiped drops all listeners, and IsDisabled makes later drag calls return at
        // once.
        Swiped = null;
        IsDisabled = true;
        var canvasGroup = this.gameObject.GetComponentInParent<CanvasGroup>();
        if (canvasGroup == null)
            canvasGroup = this.gameObject.GetComponent<CanvasGroup>();

        // This fades whichever CanvasGroup was found, on a parent or on this object, and moves
        // that group's transform down 100 over the same 0.5 s.
        canvasGroup.DOFade(0, 0.5f);

        canvasGroup.transform.DOMoveY(this.gameObject.transform.position.y - 100, 0.5f).OnComplete(() =>
        {
            if (this.gameObject.tag.Equals(Constants.POOLED_OBJECT))
            {
                Destroy(this.gameObject);
            }
            else
                Destroy(this.gameObject);
        });
    }

    /// <summary>
    /// Moves the card a full 100 units to one side, tilted 10 degrees, and finishes it; a zero
    /// direction does nothing.
    /// </summary>
    public void ShowMockSwipePosition(int direction)
    {
        if (direction < 0)
        {
            this.gameObject.transform.position -= new Vector3(MAX_DISTANCE, 0, 0);
            this.gameObject.transform.rotation = Quaternion.Euler(0, 0, MAX_DISTANCE / 10);
            Finish();
        }
        else if (direction > 0)
        {
            this.gameObject.transform.position += new Vector3(MAX_DISTANCE, 0, 0);
            this.gameObject.transform.rotation = Quaternion.Euler(0, 0, -MAX_DISTANCE / 10);
            Finish();
        }
    }

    void Update()
    {
        if (_isDragging)
        {
            // The pointer's screen x is converted to world x and clamped to 100 either side of the
            // start; if both side flags are set, only the left one applies.
            Vector3 offsetPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, this.gameObject.transform.position.y, -150));
            float left = Mathf.Clamp(offsetPos.x, StartPosition.x - MAX_DISTANCE, StartPosition.x + MAX_DISTANCE);

            // A disabled side stops the card at its start position.
            if (IsLeftSwipeDisabled)
                left = Mathf.Clamp(left, StartPosition.x, StartPosition.x + MAX_DISTANCE);
            else if (IsRightSwipeDisabled)
                left = Mathf.Clamp(left, StartPosition.x - MAX_DISTANCE, StartPosition.x);

            this.gameObject.transform.position = new Vector3(left, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
            float positionDifference = this.gameObject.transform.position.x - StartPosition.x;

            // The tilt is minus a tenth of the offset, so +50 gives -5 degrees and -30 gives +3.
            if (positionDifference > 0)
                this.gameObject.transform.rotation = Quaternion.Euler(0, 0, -positionDifference / 10);
            else if (positionDifference < 0)
                this.gameObject.transform.rotation = Quaternion.Euler(0, 0, -positionDifference / 10);
            else
                this.gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);

            if (Dragged != null)
            {
                // The value is the clamped world x divided by 100, not the offset. With
                // StartPosition.x at 0 and the pointer at 150 it is 1, but with StartPosition.x at
                // 300 and the pointer at 350 it is 3.5. Disabled sides are ignored here.
                float clamped = Mathf.Clamp(offsetPos.x, StartPosition.x - MAX_DISTANCE, StartPosition.x + MAX_DISTANCE);
                Dragged(clamped / MAX_DISTANCE);
            }
        }
    }
}
