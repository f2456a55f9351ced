/*
 * Spawns an arm in the modal layer, snaps the object into its hand and slides it to the
 * destination. The move callback makes the arm release the object and dismiss itself. The task
 * completes after a fixed 0.8 s wait, not from that callback, so the timeline can move on while
 * the arm is still travelling.
 */
using FMODUnity;
using System.Collections;
using UnityEngine;

public class AnimateArmMovingObjectIntoPosition : Task
{
	GameObject _objectToMove;
	GameObject _destination;

	public AnimateArmMovingObjectIntoPosition(GameObject objectToMove, GameObject destination) 
	{
		_objectToMove = objectToMove;
		_destination = destination;
	}

	public override void Play()
	{
		BattleApp.Instance.StartCoroutine(StartPlay());
	}

	IEnumerator StartPlay()
	{
		Arm arm = Prefab<Arm>.CreatePrefab(Sprites.PREFAB_UI_PATH);
		Ui.MoveToModal(arm.gameObject, 0);
		_objectToMove.MoveToPositionXY(arm.HandAnchor);
		arm.GrabObject(_objectToMove);
		MonoBehaviour.print("dest = " + _destination+ ' ' + _destination.GetX() +", " + _destination.GetY());
		RuntimeManager.PlayOneShot(Sounds.BEAR_GRAB_AND_SLIDE_CARDS);
		arm.MoveToTarget(_destination, () => 
		{
			arm.ReleaseCurrentObject();
			arm.Dismiss();
		});

		yield return new WaitForSeconds(0.8f);

		NotifyCompletion();
	}
}
