/*
 * Sweeps everything under a root off the table with an arm swipe, except what the name filters
 * exclude. The arm is named "arm", which keeps it and its children out of the sweep. The arm's
 * swipe-began event triggers the sweep. Its animation-complete event removes the arm, runs the
 * optional callback and completes the task. Exclusions are added with the chainable SkipObject and
 * SkipObjectAndChildren before Play.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using FMODUnity;
using DG.Tweening;

public class ClearTableTask : Task
{
	GameObject _root;
	Action OnComplete;

	Arm _arm;

	string _tableHitSound;

	List<string> _skipObjectOnlyList = new List<string> ();
	List<string> _skipObjectAndChildrenList = new List<string> ();

	private readonly float SWEEP_DURATION = .2f;

	public ClearTableTask (GameObject root, Action onComplete, string tableHitSound = null)
	{
		_root = root;
		OnComplete = onComplete;

		_skipObjectAndChildrenList.Add ("arm");

		_tableHitSound = tableHitSound == null ? Sounds.BEAR_MAIN_MENU : tableHitSound;
	}

	public ClearTableTask SkipObject (string objectName)
	{
		_skipObjectOnlyList.Add (objectName);

		return this;
	}

	public ClearTableTask SkipObjectAndChildren (string objectName)
	{
		_skipObjectAndChildrenList.Add (objectName);
		return this;
	}

	public override void Play ()
	{
		CoroutineHandler.Instance.StartCoroutine (StartPlay ());
	}

	IEnumerator StartPlay ()
	{
		yield return new WaitForSeconds (.1f);
		
		_arm = Prefab<Arm>.CreatePrefab (Sprites.PREFAB_UI_PATH);
		_arm.TableHitSound = _tableHitSound;
		_arm.name = "arm";
		_skipObjectOnlyList.Add (_arm.name);

		Ui.MoveToModal (_arm.gameObject, 0);
		_arm.gameObject.transform.localPosition = new Vector3 (100, -3400, 0);
		_arm.PlaySwipeAnimation ();
		_arm.ArmRoot.GetComponent<ArmAnimationListener> ().AnimationComplete += new ArmAnimationListener.OnAnimationCompleteHandler (Arm_AnimationComplete);
		_arm.ArmRoot.GetComponent<ArmAnimationListener> ().TableHit += new ArmAnimationListener.OnHitTableHandler (Arm_TableHit);
		_arm.ArmRoot.GetComponent<ArmAnimationListener> ().SwipeBegan += ClearTableTask_SwipeBegan;

	}

	void ClearTableTask_SwipeBegan ()
	{
		Clear (_root);
	}

	void Arm_TableHit ()
	{
		 
	}

	void Arm_AnimationComplete ()
	{
		MonoBehaviour.Destroy (_arm.gameObject);

		if (OnComplete != null)
		{
			OnComplete ();
		}

		NotifyCompletion ();
	}

	/// <summary>
	/// An object whose name contains '#' is left untouched along with its whole subtree. Children
	/// are handled bottom-up: each child's subtree is processed before the child itself is
	/// considered.
	/// </summary>
	void Clear (GameObject root)
	{

		if (root.name.Contains ("#"))
		{
			return;
		}

		for (int i = 0; i < root.transform.childCount; i++)
		{
			GameObject currentChild = root.transform.GetChild (i).gameObject;

			if(_skipObjectAndChildrenList.Contains(currentChild.name))
			{
				continue;
			}


			Clear (currentChild);


			// A child is swept only if its name contains none of the substrings layer, root,
			// table, arm, dust or #, and it is not in the skip-only list. For example, a child
			// named "tablecloth" stays put, but its own children can still be swept.
			if (!currentChild.name.Contains ("layer") && !currentChild.name.Contains ("root") && !currentChild.name.Contains ("table") && !currentChild.name.Contains ("arm") && !currentChild.name.Contains ("dust") && !currentChild.name.Contains ("#") &&
				!_skipObjectOnlyList.Contains (currentChild.name))
			{
				currentChild.gameObject.transform.DORotate (new Vector3 (0, 0, -UnityEngine.Random.Range (80, 140)), SWEEP_DURATION * .8f * Timeline.Instance.AnimationMultiplier);
				currentChild.gameObject.transform.DOMoveX (1000, SWEEP_DURATION * Timeline.Instance.AnimationMultiplier);
			}

		}
	}
}
