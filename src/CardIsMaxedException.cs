/*
 * Exception type with no message or data, told apart only by its type.
 */
using System;

public class CardIsMaxedException : Exception
{
	public CardIsMaxedException () : base () {}
}
