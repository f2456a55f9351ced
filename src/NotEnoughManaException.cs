/*
 * Exception type derived from UnityException, with no message or data of its own.
 */
using UnityEngine;

public class NotEnoughManaException : UnityException
{
	public NotEnoughManaException() : base()
	{
	}
}
