/*
 * Exposes three parameterless events, each raised by its matching Notify method only when it has
 * subscribers. Arm subscribes to TableHit and AnimationComplete.
 */
using UnityEngine;
public class ArmAnimationListener : MonoBehaviour {
    public delegate void OnHitTableHandler();
    public event OnHitTableHandler TableHit;
    public void NotifyTableHit() {
        if (TableHit != null) {
            TableHit();
        }
    }
    public delegate void OnAnimationCompleteHandler();
    public event OnAnimationCompleteHandler AnimationComplete;
    public void NotifyAnimationComplete() {
        if (AnimationComplete != null) {
            AnimationComplete();
        }
    }
    public delegate void OnSwipeBeginHandler();
    public event OnSwipeBeginHandler SwipeBegan;
    public void NotifySwipeBegin() {
        if (SwipeBegan != null) {
            SwipeBegan();
        }
    }
}
