/*
 * Spawns an arm that flies to an object, grabs it and leaves the screen with it, optionally
 * destroying the object afterwards. The flow is a chain of callbacks: move, a 0.2 s scale-up,
 * grab, then Dismiss. Each step that touches the object first checks that it still exists.
 * Completion is normally timed, at 0.8 s scaled by AnimationMultiplier, so the exit animation can
 * still be running after the task has completed.
 */
using DG.Tweening;
using FMODUnity;
using System.Collections;
using UnityEngine;

public class AnimateArmTakingObject : Task
{
    GameObject _objectToTake;
    bool _destroyObjectAfterTaking;
    Arm _arm;

    public AnimateArmTakingObject(GameObject objectToTake, bool destroyObjectAfterTaking = false)
    {
        _objectToTake = objectToTake;
        _destroyObjectAfterTaking = destroyObjectAfterTaking;
    }

    public override void Play()
    {
        BattleApp.Instance.StartCoroutine(StartPlay());
    }

    IEnumerator StartPlay()
    {
        Debug.Log("Playing sound for taking deck");
        RuntimeManager.PlayOneShot(Sounds.BEAR_GRAB_AND_SLIDE_CARDS);

        _arm = Prefab<Arm>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        _arm.MakePivotHand();
        Ui.MoveToModal(_arm.gameObject, 0);
        _arm.PlayGrabAnimation();
        _arm.MoveToTarget(_objectToTake, () =>
        {
            // The object may be destroyed while the arm travels. Then the arm is removed, the
            // task completes early and the grab stops there.
            if (DestroyArmAndFinishIfObjectIsNull()) return;

            _arm.transform.DOScale(1, 0.2f)
            .OnComplete(() =>
            {
                // Checked again because the object can also disappear during the 0.2 s scale
                // tween.
                if (DestroyArmAndFinishIfObjectIsNull()) return;
                _arm.GrabObject(_objectToTake);
                Dismiss(_arm);
            });
        });

        yield return new WaitForSeconds(0.8f * Timeline.Instance.AnimationMultiplier);

        NotifyCompletion();
    }

    /// <summary>
    /// Returns true after removing the arm and signalling completion when the target is gone.
    /// Unity's overloaded equality makes a destroyed GameObject compare equal to null, so destroyed
    /// objects are caught here too.
    /// </summary>
    bool DestroyArmAndFinishIfObjectIsNull()
    {
        if (_objectToTake == null)
        {
            MonoBehaviour.Destroy(_arm.gameObject);
            NotifyCompletion();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sends the arm 1000 local units off to one side after a 0.2 s delay. It goes right when the
    /// object's X is positive, and left when X is zero or negative. When the arm arrives it is
    /// destroyed, along with the object if the constructor asked for that.
    /// </summary>
    private void Dismiss(Arm arm)
    {
        if (_objectToTake.GetX() > 0)
        {
            arm.gameObject.transform.DOLocalMoveX(arm.gameObject.transform.localPosition.x + 1000, 0.7f * Timeline.Instance.AnimationMultiplier)
                .SetDelay(0.2f)
                .OnComplete(() =>
                {
                    MonoBehaviour.Destroy(arm.gameObject);

                    if (_destroyObjectAfterTaking)
                    {
                        MonoBehaviour.Destroy(_objectToTake);
                    }
                });
        }
        else
        {
            arm.gameObject.transform.DOLocalMoveX(arm.gameObject.transform.localPosition.x - 1000, 0.7f * Timeline.Instance.AnimationMultiplier)
                .SetDelay(0.2f)
                .OnComplete(() =>
                {
                    MonoBehaviour.Destroy(arm.gameObject);

                    if (_destroyObjectAfterTaking)
                    {
                        MonoBehaviour.Destroy(_objectToTake);
                    }
                });
        }
    }
}
