/*
 * Keeps one current bottom bar and swaps bars through tasks queued on Timeline, so shows and
 * dismisses run in queue order. AnimateShow's task slides away any current bar, then raises the
 * new bar from 1000 units below BattleApp's anchor, completing when it arrives. AnimateDismiss
 * completes after its faster slide-out. The coin stack is shown with the default bar and hidden on
 * dismiss.
 */
using DG.Tweening;
using UnityEngine;
public class BottomBarManager : Singleton<BottomBarManager> {
    public static readonly string GAMEOBJECT_NAME = "bottomBar";
    BottomBar _current;
    public BottomBar Current {
        get { return _current; }
    }
    public void ShowDefault() {
        // Does nothing if the current bar is already a DefaultHud.
        if (_current != null && _current.GetType() == typeof(DefaultHud)) {
            return;
        }
        DefaultHud bottomBarDefault = DefaultHud.Create();
        bottomBarDefault.gameObject.name = GAMEOBJECT_NAME;
        AnimateShow(bottomBarDefault);
        // The coin stack appears at once, before the queued show task runs.
        BattleApp.Instance.ShowCoinStack(true);
    }
    public void Disable(bool shouldDisable) {
        if (_current != null) {
            _current.Disable(shouldDisable);
        }
    }
    void DismissBottomBar() {
        // Queued on the Timeline so the dismiss runs in order with the other UI tasks; the task
        // completes at once, without waiting for the slide (or for a bar, if none is current).
        System.Action<Task> action = (Task t) => {
            if (_current != null) {
                DismissBottomBarImmediately();
            }
            t.NotifyCompletion();
        };
        Timeline.Instance.QueueAction(new Task { Action = action });
        BattleApp.Instance.ShowCoinStack(false);
    }
    void DismissBottomBarImmediately() {
        // The object is kept in a local so the callback destroys this bar even after _current is
        // replaced.
        var currentCopy = _current.gameObject;
        _current.gameObject.transform.DOLocalMoveY(_current.GetY() - 1000, 0.5f).OnComplete(() => {
            GameObject.Destroy(currentCopy);
        });
    }
    void AnimateShow(BottomBar bar) {
        System.Action<Task> action = (Task t) => {
            if (_current != null) {
                DismissBottomBarImmediately();
            }
            // _current changes only when the task runs, not when AnimateShow is called.
            _current = bar;
            // Placed on the background layer, five units closer in Z, and in front of the object
            // named "table".
            Ui.MoveToBackground(_current.gameObject, zAdjustment: -5);
            Ui.InFrontOf(_current.gameObject, "table");
            var pointTo = BattleApp.Instance.BottomBarAnchor.transform.position;
            _current.gameObject.transform.position = new Vector3(pointTo.x, pointTo.y - 1000, _current.gameObject.GetZ());
            _current.gameObject.transform.DOMoveY(pointTo.y, 0.5f).OnComplete(() => {
                t.NotifyCompletion();
            });
        };
        Timeline.Instance.QueueAction(new Task { Action = action });
    }
    public void AnimateDismiss() {
        System.Action<Task> action = (Task t) => {
            // With no current bar the task completes at once.
            if (_current != null) {
                _current.gameObject.transform.DOLocalMoveY(_current.GetY() - 1000, 0.15f).OnComplete(() => {
                    GameObject.Destroy(_current.gameObject);
                    t.NotifyCompletion();
                });
            } else {
                t.NotifyCompletion();
            }
        };
        Timeline.Instance.QueueAction(new Task { Action = action });
        // The coin stack hides at once, before the queued slide-out runs.
        BattleApp.Instance.ShowCoinStack(false);
    }
}
