/*
 * Sweeps named objects off the screen with an arm animation. Callers register names with the
 * chainable AddObject before Play. When the arm's swipe begins, the tree under the root is
 * searched and each matching object is spun and slid to X = 1000. The arm's animation-complete
 * event destroys the arm, runs the optional callback and completes the task, so completion follows
 * the animation, not a timer.
 */
using DG.Tweening;
using FMODUnity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class ClearObjectsTask : Task
{
    GameObject _root;
    Action OnComplete;


    Arm _arm;

    List<string> _clearList = new List<string>();

    private readonly float SWEEP_DURATION = 0.5f;

    public ClearObjectsTask(GameObject root, Action onComplete)
    {
        _root = root;
        OnComplete = onComplete;

    }

    public ClearObjectsTask AddObject(string objectName)
    {
        _clearList.Add(objectName);
        return this;
    }

    public override void Play()
    {
        CoroutineHandler.Instance.StartCoroutine(StartPlay());
    }

    IEnumerator StartPlay()
    {
        yield return new WaitForSeconds(0.1f);

        RuntimeManager.PlayOneShot(Sounds.BEAR_PRE_SWIPE);

        _arm = Prefab<Arm>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        _arm.name = "arm";

        Ui.MoveToModal(_arm.gameObject, 0);
        _arm.gameObject.transform.localPosition = new Vector3(100, -3400, 0);

        _arm.PlaySwipeAnimation();
        _arm.ArmRoot.GetComponent<ArmAnimationListener>().AnimationComplete += new ArmAnimationListener.OnAnimationCompleteHandler(Arm_AnimationComplete);
        _arm.ArmRoot.GetComponent<ArmAnimationListener>().SwipeBegan += ClearObjectsTask_SwipeBegan;

    }

    void ClearObjectsTask_SwipeBegan()
    {
        Clear(_root);
    }

    void Arm_AnimationComplete()
    {
        MonoBehaviour.Destroy(_arm.gameObject);

        if (OnComplete != null)
        {
            OnComplete();
        }

        NotifyCompletion();
    }

    /// <summary>
    /// Depth-first search. A matching child is animated and its subtree is not visited further; a
    /// non-matching child is searched recursively. Names are compared exactly, so every object with
    /// a listed name is swept.
    /// </summary>
    void Clear(GameObject root)
    {


        for (int i = 0; i < root.transform.childCount; i++)
        {
            GameObject currentChild = root.transform.GetChild(i).gameObject;


            if (_clearList.Contains(currentChild.name))
            {
                // Random.Range with integers excludes the upper bound, so each object gets its own
                // tilt between -80 and -139 degrees.
                currentChild.gameObject.transform.DORotate(new Vector3(0, 0, -UnityEngine.Random.Range(80, 140)), SWEEP_DURATION * Timeline.Instance.AnimationMultiplier);
                currentChild.gameObject.transform.DOMoveX(1000, SWEEP_DURATION * Timeline.Instance.AnimationMultiplier);
            }


            else
            {
                Clear(currentChild);
            }

        }

    }
}
