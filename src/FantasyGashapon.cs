/*
 * Fills the ticket bag from one floor of a loot table, adding one ticket per unit of frequency,
 * optionally filtered by card id.
 */
using System;
using ExtensionMethods;
using UnityEngine;

public class FantasyGashapon : Gashapon
{
	public FantasyGashapon() : base ()
	{

	}

	public FantasyGashapon Load(int floor, LootTable table, Func<string, bool> shouldIncludeTicketFunction = null)
	{
		foreach (var item in table.CardFrequenciesByFloor(floor))
		{
			// For example, an entry with frequency 3 that passes the filter adds three tickets
			// with the same id.
			for (var x = 0; x < item.Value; x ++)
			{
				if (shouldIncludeTicketFunction == null || shouldIncludeTicketFunction(item.Key))
				{
					AddTicket(new Ticket(item.Key));
				}
			}
		}

		return this;
	}
}
