using System.Collections;
using UnityEngine;

/// <summary>
/// Holds its channel for a number of seconds.
/// </summary>
public class WaitTask : Task
{
	float _seconds;

	public WaitTask(float seconds)
	{
		_seconds = seconds;
	}

	public override void Play()
	{
		CoroutineHandler.Instance.StartCoroutine(StartWait());
	}

	IEnumerator StartWait()
	{
		yield return new WaitForSeconds(_seconds);
		NotifyCompletion();
	}
}
