/*
 * Text message with a random id and an optional lifetime in seconds. Begin starts a countdown on
 * the BattleApp instance that waits Lifetime seconds, sets Lifetime to 0 and raises Expired. A
 * lifetime of 0 or less, including the default -1, never expires on its own.
 */
using System;
using System.Collections;
using UnityEngine;

public class InfoMessage
{
	public delegate void OnExpiredHandler (InfoMessage message);
	public event OnExpiredHandler Expired;

	public string Message;
	public string Id = Guid.NewGuid().ToString();
	public float Lifetime;

	public InfoMessage(string message, float lifetime = -1.0f)
	{
		Message = message;
		Lifetime = lifetime;
	}

	public void Begin()
	{
		if (Lifetime > 0.0f)
		{
			BattleApp.Instance.StartCoroutine(StartCoutdown());
		}
	}

	IEnumerator StartCoutdown()
	{
		yield return new WaitForSeconds(Lifetime);
		Lifetime = 0.0f;
		if (Expired != null)
		{
			Expired(this);
		}
	}
}
