using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

[Collection("Game")]
public class DataTests
{
	[Fact]
	public void ShippedDataLoadsAndEveryIdResolves()
	{
		GameBoot.Reset();
		Strings.Render();
		PersistentData.Instance.Load();
		GameBoot.Log.Clear();

		// A fresh load of the four shipped files, with nothing logged as an error.
		Data data = GameData.Instance;
		Assert.DoesNotContain(GameBoot.Log, l => l.StartsWith("Error") || l.StartsWith("Exception"));

		// Every biome offers a boss, a normal monster and a demon; the lich is the final boss only.
		foreach (Biome biome in data.BiomeMap.Values)
		{
			Assert.NotEmpty(biome.BossIds);
			Assert.Contains(biome.MonsterIds, id => !data.MonsterDataForId(id).IsDemon);
			Assert.Contains(biome.MonsterIds, id => data.MonsterDataForId(id).IsDemon);
			Assert.DoesNotContain("lich", biome.BossIds);
		}
		Assert.True(data.MonsterDataForId("lich").IsBoss);

		// Every monster gets a deck of known cards at every level, also with the demon decks
		// (Slash removed, cards upgraded).
		var monsterIds = data.BiomeMap.Values.SelectMany(b => b.MonsterIds.Concat(b.BossIds))
			.Concat(new[] { "lich", "skeleton" }).Distinct().ToList();
		foreach (int difficulty in new[] { -1, 4 })
		{
			Session.Instance.DifficultyLevel = difficulty;
			foreach (string id in monsterIds)
			{
				for (int level = 0; level < 10; level++)
				{
					Monster monster = data.CreateMonster(id, level);
					Assert.NotEmpty(monster.Deck.Cards);
					Assert.DoesNotContain(null, monster.Deck.Cards);
				}
			}
		}

		// Every class has a deck (its unlocked cards replacing Slash cards) and a loot table that
		// holds owned and new cards on every floor.
		foreach (HeroClass heroClass in Enum.GetValues(typeof(HeroClass)))
		{
			List<string> unlockable = data.UnlockableCardsForClass[heroClass];
			Assert.NotEmpty(unlockable);
			PersistentData.Instance.UnlockedCards.AddRange(unlockable);
			Hero hero = HeroFactory.CreateHero(heroClass);
			Assert.DoesNotContain(null, hero.Deck.Cards);
			Assert.All(unlockable, id => Assert.Contains(hero.Deck.Cards, card => card.Identifier == id));
			if (hero.IsMagicUser)
			{
				Assert.Contains(hero.Deck.Cards, card => card is Spell);
			}

			Session.Instance.CurrentClass = heroClass;
			Session.Instance.Hero = hero;
			hero.Level = 1;
			for (int floor = 0; floor < 3; floor++)
			{
				Session.Instance.CurrentFloor = floor;
				Assert.Equal(2, Procedural.GenerateLevelUpRewards().Count);
			}
		}
	}
}
