/*
 * Drives an arm prefab that comes in from the side of a target, grabs or swipes, and then leaves.
 * MoveToTarget places the arm off-screen and defers its horizontal slide to the next Update.
 * GrabObject makes Update keep the held object under HandAnchor horizontally. Animator callbacks
 * arrive through the ArmAnimationListener on ArmRoot, and a table hit plays a sound, spawns dust
 * and shakes the camera. Dismiss slides the arm down and destroys it, along with anything it still
 * holds.
 */
using DG.Tweening;
using UnityEngine;
public class Arm : MonoBehaviour {
    /// <summary>
    /// Base grasp time in seconds. Like every duration here, it is scaled by
    /// Timeline.Instance.AnimationMultiplier.
    /// </summary>
    readonly float GRASP_TIME = 0.1f;
    public GameObject HandAnchor;
    public GameObject ArmRoot;
    public GameObject Shadow;
    public GameObject[] Claws;
    public GameObject Thumb;
    [HideInInspector]
    public GameObject HeldObject;
    public string TableHitSound = Sounds.BEAR_MAIN_MENU;
    Animator _animator;
    /// <summary>
    /// Runs once on the next Update and is then cleared, so MoveToTarget measures the hand offset a
    /// frame after placing the arm.
    /// </summary>
    System.Action RunOnUpdateAction;
    void Awake() {
        // ArmRoot must carry both an Animator and an ArmAnimationListener.
        _animator = ArmRoot.GetComponent<Animator>();
        ArmRoot.GetComponent<ArmAnimationListener>().TableHit += Arm_TableHit;
        ArmRoot.GetComponent<ArmAnimationListener>().AnimationComplete += Arm_AnimationComplete;
    }
    void Arm_AnimationComplete() {
    }
    void Arm_TableHit() {
        FMODUnity.RuntimeManager.PlayOneShot(TableHitSound);
        HitTable();
    }
    public void PlaySwipeAnimation() {
        _animator.Play("swipe");
    }
    public void PlayGrabAnimation() {
        _animator.Play("grab");
    }
    void HitTable() {
        DustExplosion dustExplosion = DustExplosion.Show();
        dustExplosion.gameObject.transform.localScale = new Vector3(2f, 2f, 1f);
        dustExplosion.gameObject.transform.position = HandAnchor.transform.position;
        // The dust is set at double size on the hand, moved to the modal layer and drawn behind
        // the arm.
        Ui.MoveToModal(dustExplosion.gameObject);
        Ui.Behind(dustExplosion.gameObject, gameObject.name);
        Camera.main.transform.DOShakePosition(0.25f * Timeline.Instance.AnimationMultiplier, 60, 10, 90, fadeOut: false);
    }
    void Update() {
        if (HeldObject != null) {
            // Only X follows the hand. The held object keeps its own Y and Z.
            HeldObject.transform.position = new Vector3(HandAnchor.GetX(), HeldObject.GetY(), HeldObject.GetZ());
        }
        if (RunOnUpdateAction != null) {
            RunOnUpdateAction();
            // Cleared after the call so the action fires only once.
            RunOnUpdateAction = null;
        }
    }
    public void MakePivotHand() {
        // Puts the ArmRoot pivot at the horizontal center and 70% of its height.
        ArmRoot.GetComponent<RectTransform>().pivot = new Vector2(.5f, .7f);
    }
    public void Spread() {
        // Angles are offsets from the current rotation, so repeated calls open the claws further.
        // The zero duration makes the change immediate rather than animated.
        Claws[0].transform.DOLocalRotate(new Vector3(Claws[0].transform.localEulerAngles.x, Claws[0].transform.localEulerAngles.y, Claws[0].transform.localEulerAngles.z + 35), 0 * Timeline.Instance.AnimationMultiplier);
        Claws[2].transform.DOLocalRotate(new Vector3(Claws[2].transform.localEulerAngles.x, Claws[2].transform.localEulerAngles.y, Claws[2].transform.localEulerAngles.z - 5), 0 * Timeline.Instance.AnimationMultiplier);
        Thumb.transform.DOLocalRotate(new Vector3(Thumb.transform.localEulerAngles.x, Thumb.transform.localEulerAngles.y, Thumb.transform.localEulerAngles.z - 35), 0 * Timeline.Instance.AnimationMultiplier);
    }
    public void Clasp() {
        // Claw 0 and the thumb go to fixed Z angles of 12 and -15, while claw 2 turns 15 degrees
        // past its current angle. Claws needs at least three entries.
        Claws[0].transform.DOLocalRotate(new Vector3(Claws[0].transform.localEulerAngles.x, Claws[0].transform.localEulerAngles.y, 12), GRASP_TIME * Timeline.Instance.AnimationMultiplier);
        Claws[2].transform.DOLocalRotate(new Vector3(Claws[2].transform.localEulerAngles.x, Claws[2].transform.localEulerAngles.y, Claws[2].transform.localEulerAngles.z + 15), GRASP_TIME * Timeline.Instance.AnimationMultiplier);
        Thumb.transform.DOLocalRotate(new Vector3(Thumb.transform.localEulerAngles.x, Thumb.transform.localEulerAngles.y, -15), GRASP_TIME * Timeline.Instance.AnimationMultiplier);
    }
    public void MoveToTarget(GameObject target, System.Action onComplete = null) {
        // With no target the arm destroys itself and onComplete is not called.
        if (target == null) {
            Destroy(gameObject);
            return;
        }
        // The arm enters from the target's side. A target at x greater than 0 places it at local x
        // 3500 rotated 90 degrees; otherwise it goes to -3500 rotated -90.
        if (target.GetX() > 0) {
            gameObject.transform.rotation = Quaternion.Euler(0, 0, 90);
            gameObject.transform.localPosition = new Vector3(3500, target.GetY(), 0);
        } else {
            gameObject.transform.rotation = Quaternion.Euler(0, 0, -90);
            gameObject.transform.localPosition = new Vector3(-3500, target.GetY(), 0);
        }
        RunOnUpdateAction = () => {
            // For example, with the hand at x 400 and the target at 100 the offset is 300, so the
            // arm moves 300 left and the hand ends over the target.
            float offset = HandAnchor.GetX() - target.GetX();
            gameObject.transform.DOMoveX(gameObject.GetX() - (offset), 0.2f * Timeline.Instance.AnimationMultiplier).SetDelay(.1f * Timeline.Instance.AnimationMultiplier).OnComplete(() => {
                if (onComplete != null) {
                    onComplete();
                }
            });
        };
    }
    public void GrabObject(GameObject target) {
        HeldObject = target;
    }
    public void Dismiss() {
        // A held object is destroyed with the arm. Call ReleaseCurrentObject first to keep it.
        gameObject.transform.DOMoveY(-3300, 0.3f * Timeline.Instance.AnimationMultiplier).OnComplete(() => { Destroy(gameObject); if (HeldObject != null) Destroy(HeldObject); });
    }
    public void ReleaseCurrentObject() {
        HeldObject = null;
    }
}
