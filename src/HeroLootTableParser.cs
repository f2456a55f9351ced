/*
 * Reads the hero card table text resource into one LootTable per hero class. Lines containing #
 * start a new hero section. Every other line holds a card id followed by one frequency per floor.
 * Ids prefixed with @ are recorded as unlockable for the current class, and their frequencies are
 * skipped unless the persistent data lists them as unlocked.
 */
using System;
using System.Collections.Generic;
using ExtensionMethods;
using UnityEngine;

public class HeroLootTableParser
{
	static readonly int ABILITY_NAME_INDEX = 0;

	string _currentHeroId;
	LootTable _currentLootTable;
	public Dictionary<HeroClass, LootTable> HeroToLootTableMap = new Dictionary<HeroClass, LootTable>();
	public Dictionary<HeroClass, List<string>> UnlockableCardsForClass = new Dictionary<HeroClass, List<string>>(); 

	public HeroLootTableParser()
	{}

	public void Load()
	{
		// Load adds one key per class with Dictionary.Add, so a second call throws on the
		// duplicate keys.
		foreach (var item in EnumUtil.GetValues<HeroClass>())
		{
			UnlockableCardsForClass.Add(item, new List<string>());
		}

		var asset = Resources.Load<TextAsset>("data/hero_card_tables");
		var lines = asset.text.Split(new string[] {"\n"}, StringSplitOptions.None);

		// Starts at 1, so the first line of the file is never parsed.
		for (int i = 1; i < lines.Length; i ++)
		{
			// detecting a # means it's time to create a new loot table
			if(lines[i].Contains("#"))
			{
				var parts = lines[i].Split('#');
				// The hero id is the text after the first # up to the next comma; for "x#Abc,1" it
				// is "Abc". Enum.Parse throws if that is not a HeroClass name.
				_currentHeroId = parts[1].Split(',')[0];
				_currentLootTable = new LootTable();
				HeroToLootTableMap.Add((HeroClass) Enum.Parse(typeof(HeroClass), _currentHeroId), _currentLootTable);
			}
			else
			{
				// Card lines rely on a # line above them, which sets _currentHeroId and
				// _currentLootTable.
				var lineSplit = lines[i].Split(',');
				var cardId = lineSplit[ABILITY_NAME_INDEX];
				if (cardId.Contains("@"))
				{
					cardId = cardId.Replace("@", string.Empty);
					UnlockableCardsForClass[(HeroClass) Enum.Parse(typeof(HeroClass), _currentHeroId)].Add(cardId);
					if (!Singleton<PersistentData>.Instance.UnlockedCards.Contains(cardId))
					{
						// The locked card stays in UnlockableCardsForClass; only its frequencies
						// are left out of the table.
						MonoBehaviour.print("shipping " + cardId + " because it's locked");
						continue;
					}
				}

				// Column j holds the frequency for floor j - 1. For example, "Abc,3,2,0" adds 3 on
				// floor 0, 2 on floor 1 and 0 on floor 2. int.Parse throws on a non-numeric cell.
				for(int j = 1; j < lineSplit.Length; j ++)
				{
					var floor = j - 1;

					_currentLootTable.AddCardFrequency(floor, cardId, int.Parse(lineSplit[j]));

					// Each card id must resolve through AbilityFactory, otherwise loading stops
					// with an exception naming the card.
					var data = AbilityFactory.AbilityWithName(cardId);
					if(data == null)
					{
						throw new Exception("Could not find " + cardId);
					}
				}
			}
		}
	}
}
