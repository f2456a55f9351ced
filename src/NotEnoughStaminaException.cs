/*
 * Exception type derived from UnityException, with no message or data of its own.
 */
using UnityEngine;

public class NotEnoughStaminaException : UnityException
{
	public NotEnoughStaminaException() : base()
	{
	}
}
