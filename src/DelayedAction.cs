using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs an action once after a delay, in a coroutine on the host or, without one, on
/// CoroutineHandler.
/// </summary>
public class DelayedAction
{
	Action _action;
	float _delaySeconds;
	MonoBehaviour _host;

	public DelayedAction(Action action, float delaySeconds, MonoBehaviour host = null)
	{
		_action = action;
		_delaySeconds = delaySeconds;
		_host = host;
	}

	public void Start()
	{
		MonoBehaviour host = _host != null ? _host : CoroutineHandler.Instance;
		host.StartCoroutine(StartDelay());
	}

	IEnumerator StartDelay()
	{
		yield return new WaitForSeconds(_delaySeconds);
		_action();
	}
}
