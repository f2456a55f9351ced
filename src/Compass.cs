/*
 * A horizontal drag control. While dragged, it follows the pointer's x within ±300 units, tilts
 * the needle up to 15 degrees, and reports the normalized position to the drag handler. On
 * release, a normalized distance of at least 0.8 reports a swipe direction of -1 or 1; anything
 * less snaps the control back to the center. Finish blocks all later drag input.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Compass : MonoBehaviour, IDragHandler, IEndDragHandler, IChoiceSelector {

    public GameObject Needle;
    public static readonly string GAMEOBJECT_NAME = "@compass";
    private bool _isDragging;
    private System.Action<float> _dragged;
    private System.Action<int> _swiped;
    private bool _isFinished;
    private readonly float MAX_DISTANCE = 300;
    private readonly float SELECTION_THRESHOLD = 0.8f;

    private void Awake() {
        // The fixed name is also used as the Timeline channel in IntroAnimation.
        gameObject.name = GAMEOBJECT_NAME;
    }

    public void OnDrag(PointerEventData eventData) {
        if(_isFinished) {
            // if selection was made, don't allow drags
            return;
        }
        _isDragging = true;
    }
   
    public void OnEndDrag(PointerEventData eventData) {        
        if(_isFinished) {
            return;
        }
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, gameObject.transform.position.y, -150f));
        // The release point is clamped relative to the compass's own x. Example: with the compass
        // at 0, release at 260 gives 0.87 and a swipe of 1, while release at 200 gives 0.67 and a
        // reset.
        float xPos = Mathf.Clamp(mousePos.x, gameObject.GetX() - MAX_DISTANCE, gameObject.GetX() + MAX_DISTANCE);
        _isDragging = false;
        // Without a swipe handler, every release resets the compass.
        if(System.Math.Abs(xPos / MAX_DISTANCE) >= SELECTION_THRESHOLD && _swiped != null) {
            TutorialManager.Instance.NotifyCompassSelectionMade();
            _swiped(xPos / MAX_DISTANCE < 0 ? -1 : 1);
        } else {
            Reset();
        }
    }

    private void Update() {
        if(_isDragging) {
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, gameObject.transform.position.y, -150f));
            // While dragging, the clamp uses absolute world x, so the needle angle tracks world
            // position. Example: x of 150 gives 150 / 300 × 15 = 7.5, applied as −7.5 degrees.
            float xPos = Mathf.Clamp(mousePos.x, -MAX_DISTANCE, MAX_DISTANCE);
            gameObject.SetX(xPos);

            var newXPos = gameObject.transform.position.x;
            var xRotation = (newXPos / MAX_DISTANCE) * 15;
            Needle.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -xRotation));

            if(_dragged != null) {
                _dragged(newXPos / MAX_DISTANCE);
            }
        }
    }

    private void Reset() {
        Needle.gameObject.transform.DORotate(Vector3.zero, 0.15f);
        // The control snaps back to the center in 0.15 seconds, and the needle straightens over
        // the same time.
        gameObject.transform.DOLocalMoveX(0, 0.15f);
    }

    public void AddDragHandler(System.Action<float> dragged) {
        _dragged = dragged;
    }

    public void AddSwipeHandler(System.Action<int> swiped) {
        _swiped = swiped;
    }

    public void IntroAnimation() {
        DropObjectIntoPositionTask task = new DropObjectIntoPositionTask(gameObject, false, 0.5f, "compass");
        task.Channel = gameObject.name;
        Timeline.Instance.QueueAction(task);
    }

    public void SetChoiceInfo(string text) {
    }

    public void Attach(object model) {
    }

    public void SetIsEnabled(bool isEnabled) {
        
    }

    public void Finish() {
        // Finish does not reset the position, so the compass stays where the selection left it.
        _isFinished = true;
    }

    public IChoiceSelector CreateSelector() {
        return Prefab<Compass>.CreatePrefab(Sprites.PREFAB_UI_PATH);
    }

    public GameObject Self() {
        return gameObject;
    }
}
