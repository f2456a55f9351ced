/*
 * Per-floor lists of card id and frequency pairs for three floors, each list starting with every
 * potion name at frequency 2. Entries are appended and never merged, so an id added twice on one
 * floor appears twice.
 */
using System.Collections.Generic;
using UnityEngine;

public class LootTable
{
	static readonly int NUM_FLOORS = 3;

	public List<List<KeyValuePair<string, int>>> ListOfAbilityFrequencyByFloor = new List<List<KeyValuePair<string, int>>>();

	public LootTable ()
	{
		for (var x = 0; x < NUM_FLOORS; x ++)
		{
			ListOfAbilityFrequencyByFloor.Add(new List<KeyValuePair<string, int>>());
		}

		// The potions are added before any card, so they lead each floor's list.
		for (var x = 0; x < NUM_FLOORS; x ++)
		{
			foreach(var potion in Data.PotionNames)
			{
				ListOfAbilityFrequencyByFloor[x].Add(new KeyValuePair<string, int>(potion, 2));
			}
		}
	}

	public void AddCardFrequency(int floor, string cardId, int frequency)
	{
		// Floor must be 0 to 2, matching NUM_FLOORS; any other index throws
		// ArgumentOutOfRangeException.
		ListOfAbilityFrequencyByFloor[floor].Add(new KeyValuePair<string, int>(cardId, frequency));
	}

	public List<KeyValuePair<string, int>> CardFrequenciesByFloor(int floor)
	{
		// Returns the table's own list, so callers that change it change the table.
		return ListOfAbilityFrequencyByFloor[floor];
	}
}
