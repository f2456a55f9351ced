using System.Collections;
using UnityEngine;

/// <summary>
/// Timeline version of Ui.DropObjectIntoPosition. The object's x and y are taken when the task is
/// made, so an object moved offscreen meanwhile is brought back there; the anchor form takes the
/// anchor's position when the drop plays instead. Completes when the drop lands.
/// </summary>
public class DropObjectIntoPositionTask : Task
{
	GameObject _object;
	GameObject _anchor;
	Vector3 _position;
	bool _withRotation;
	float _delay;

	public DropObjectIntoPositionTask(GameObject objectToDrop, bool withRotation = true, float delay = 0f, string name = null)
	{
		_object = objectToDrop;
		_position = objectToDrop.transform.position;
		_withRotation = withRotation;
		_delay = delay;
		Name = name;
	}

	public DropObjectIntoPositionTask(GameObject objectToDrop, GameObject anchor, bool withRotation)
	{
		_object = objectToDrop;
		_anchor = anchor;
		_withRotation = withRotation;
	}

	public override void Play()
	{
		CoroutineHandler.Instance.StartCoroutine(StartDrop());
	}

	IEnumerator StartDrop()
	{
		if (_delay > 0)
		{
			yield return new WaitForSeconds(_delay);
		}

		// An object destroyed while the task waited has nothing left to drop.
		if (_object != null)
		{
			if (_anchor != null)
			{
				_object.MoveToPosition(_anchor);
			}
			else
			{
				_object.transform.position = new Vector3(_position.x, _position.y, _object.transform.position.z);
			}

			Ui.DropObjectIntoPosition(_object, _withRotation);

			yield return new WaitForSeconds(.2f * Timeline.Instance.AnimationMultiplier);
		}

		NotifyCompletion();
	}
}
