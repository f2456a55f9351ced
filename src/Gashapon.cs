/*
 * Bag of id tickets that are drawn at random without replacement. Every draw shares the session's
 * random generator, which is created on the first draw if missing.
 */
using System;
using System.Collections.Generic;
using ExtensionMethods;
using UnityEngine;

public class Gashapon
{
	List<Ticket> _tickets = new List<Ticket>();

	public Gashapon() : base ()
	{
	}

	public void AddTicket(Ticket ticket)
	{
		_tickets.Add(ticket);
	}

	public void AddTicket (string id, int quantity)
	{
		for (var x = 0; x < quantity; x++)
		{
			_tickets.Add(new Ticket(id));
		}
	}

	public void RemoveAllTicketsWithId(string id)
	{
		// Matches are removed after the scan ends, because removing from a List inside its own
		// foreach throws InvalidOperationException.
		var ticketsToBeRemoved = new List<Ticket>();
		foreach(var ticket in _tickets)
		{
			if (ticket.Id.Equals(id))
			{
				ticketsToBeRemoved.Add(ticket);
			}
		}

		foreach(var ticket in ticketsToBeRemoved)
		{
			_tickets.Remove(ticket);
		}
	}

	public Ticket Draw ()
	{
		if (Singleton<Session>.Instance.Rng == null)
		{
			// The generator is stored on the session, so later draws reuse it instead of
			// reseeding.
			Singleton<Session>.Instance.Rng = new System.Random(new System.Random().Next());
		}

		_tickets.Shuffle(Singleton<Session>.Instance.Rng);
		// With no tickets, Next(0, -1) throws because the upper bound is below the lower; with one
		// ticket, Next(0, 0) returns 0.
		var result = _tickets[Singleton<Session>.Instance.Rng.Next(0, _tickets.Count - 1)];
		_tickets.Remove(result);

		return result;
	}
}
