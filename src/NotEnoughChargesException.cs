/*
 * Exception type with no message or data, told apart only by its type.
 */
using System;

public class NotEnoughChargesException : Exception
{
	public NotEnoughChargesException() : base ()
	{
	}
}
