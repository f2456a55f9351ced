using System;

/// <summary>
/// A gashapon entry: Id is a card factory name or an encounter class name.
/// </summary>
[Serializable]
public class Ticket
{
	public string Id;

	public Ticket(string id)
	{
		Id = id;
	}
}
