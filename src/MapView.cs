/*
 * Shows a map with two location views and a draggable compass between them. Awake builds the
 * compass under its anchor, wires its drag and swipe handlers and queues a drop-in animation on
 * the timeline. Start then builds the location views from Locations, which Show assigns after
 * creation and before Start runs. Dragging the compass past 0.7 in either direction marks one
 * location with a pulsing target, and easing back below that clears the mark. A swipe passes the
 * direction to the current encounter and slides the compass away.
 */
using DG.Tweening;
using FMODUnity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MapView : MonoBehaviour
{
    public static MapView Instance;
    private Compass _compass;
    private List<LocationView> _locationsViews;
    public List<Location> Locations;
    public Image MapImage;
    public GameObject CompassAnchor;
    public GameObject[] LocationAnchors;
    public GameObject Target;

    private Vector3 _compassOriginalPosition;

    private void Awake()
    {
        Instance = this;
        Target.SetActive(false);
        _compass = Prefab<Compass>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        _compass.Parent(CompassAnchor);
        _compass.transform.localPosition = Vector3.zero;
        _compassOriginalPosition = _compass.gameObject.transform.position;
        _locationsViews = new List<LocationView>();
        _compass.AddDragHandler(OnCompassDrag);
        _compass.AddSwipeHandler(OnSwipe);

        // The drop-in is queued on the shared timeline, so it plays in turn with other queued
        // actions rather than at once.
        Timeline.Instance.QueueAction(new DropObjectIntoPositionTask(_compass.gameObject, CompassAnchor, false));
    }

    private void Start()
    {
        Sync();
    }

    private void OnSwipe(int direction)
    {
        if (direction < 0)
        {
            BattleApp.Instance.CurrentEncounter.SwipeLeft();
        }
        else if (direction > 0)
        {
            BattleApp.Instance.CurrentEncounter.SwipeRight();
        }

        // The compass slides to world y -1500 after every swipe, including a direction of 0 that
        // triggers neither encounter call.
        _compass.gameObject.transform.DOMoveY(-1500, 0.5f);
    }

    private void OnCompassDrag(float amount)
    {
        // Drag direction picks the location to mark. Zero or a negative amount keeps location 0 as
        // the target, and a positive amount swaps in location 1. Example: 0.8 marks location 1 and
        // -0.8 marks location 0. Both views must already exist, which Sync guarantees.
        var target1 = _locationsViews[0];
        var target2 = _locationsViews[1];

        if (amount > 0)
        {
            target1 = _locationsViews[1];
            target2 = _locationsViews[0];
        }

        // The activeSelf check makes the mark appear once per crossing instead of restarting while
        // the drag stays past 0.7. An amount of exactly 0.7 matches neither branch, so the current
        // state is kept.
        if (Mathf.Abs(amount) > 0.7f && !Target.gameObject.activeSelf)
        {
            RuntimeManager.PlayOneShot(Sounds.BEAR_BIOME_PICK);
            Target.SetActive(true);
            Target.transform.position = target1.transform.position;
            Target.gameObject.transform.localScale = new Vector3(3, 3, 1);
            // The marker shrinks from 3x to 1x before Pulse is added. Pulse records the scale it
            // finds on Start, so it pulses around 1 rather than around the enlarged size.
            Target.gameObject.transform.DOScale(1, 0.3f).OnComplete(() =>
            {
                Target.AddComponent<Pulse>();
                Target.GetComponent<Pulse>().Intensity = 0.1f;
            });
        }
        else if (Mathf.Abs(amount) < 0.7f)
        {
            // Killing the tweens stops a shrink that is still running, so its completion callback
            // cannot add a Pulse after the marker is hidden. Destroying Pulse puts back the scale
            // it recorded.
            Target.transform.DOKill();
            Destroy(Target.GetComponent<Pulse>());
            Target.SetActive(false);
        }
    }

    private void Sync()
    {
        // Views are built only once, from the first two Locations and the first two anchors. Both
        // lists therefore need at least two entries.
        if (_locationsViews.Count == 0)
        {
            for (var i = 0; i < 2; i++)
            {
                var locationView = LocationView.Show(Locations[i]);
                locationView.Parent(LocationAnchors[i]);
                locationView.gameObject.transform.localPosition = Vector3.zero;
                _locationsViews.Add(locationView);
            }
        }
    }

    public static MapView Show(List<Location> locations)
    {
        var view = Prefab<MapView>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        // The map gets its world position here. Its location views are created later, in Start,
        // from the Locations set on the next line.
        view.gameObject.transform.position = new Vector3(0, 0, -1615);
        view.Locations = locations;

        return view;
    }
}
