/*
 * Loads game content once and builds monsters and starting decks from it. LoadData fills the biome
 * map, runs the parsers for monster cards, monster stats, hero loot tables and starting decks,
 * then collects one instance from each public static AbilityFactory method that returns
 * AbilityData and can be invoked without arguments. CreateMonster, StartingDeckForHero and the
 * loot and monster lookups read those maps, so they depend on LoadData having run first. Both deck
 * builders turn ability generators into cards by name through AbilityFactory, and static helpers
 * map bosses and hero classes to achievement ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using UnityEngine;

public class Data : Singleton<Data>
{
	public List<AbilityData> AllAbilities = new List<AbilityData>();
	
	public static readonly int GEM_UNLOCK_COST = 100;

	public static float[] CHALLENGE_MULTIPLIERS = new float[] { 0.2f, 0.4f, 0.6f, 0.8f, 1.0f };

	/// <summary>
	/// Names come from the potion types themselves, so they follow any rename of those classes.
	/// </summary>
	public static List<string> PotionNames = new List<string>()
	{
		typeof( FirePotion ).Name,
		typeof( HealthPotion ).Name,
		typeof( PoisonPotion ).Name,
		typeof( InvisibilityPotion ).Name,
		typeof( ManaPotion ).Name,
		typeof( CleansingPotion ).Name,
		typeof( SpeedPotion ).Name
	};

	/// <summary>
	/// Keyed by lowercase monster id; each array in the list holds one generator per monster level,
	/// indexed by that level.
	/// </summary>
	Dictionary<string, List<AbilityGenerator[]>> _monsterToCardDataMap;
	Dictionary<string, Monster> _monsterData;
	Dictionary<HeroClass, LootTable> _heroLootTableMap;
	Dictionary<HeroClass, List<AbilityGenerator>> _heroToStarterAbilitiesMap;
	public Dictionary<BiomeType, Biome> BiomeMap;
	public Dictionary<HeroClass, List<string>> UnlockableCardsForClass;
	/// <summary>
	/// Set at the start of LoadData, so later calls return early even if an earlier call threw
	/// partway through loading.
	/// </summary>
	bool _isLoaded = false;

	/// <summary>
	/// Non-boss monsters throw; any boss whose id matches none of the listed ids gets the lich
	/// achievement.
	/// </summary>
	public static string AchievementIdForBoss( Monster monster )
	{
		if( !monster.IsBoss )
		{
			throw new Exception( "Monster is not boss!" );
		}

		if( monster.Id.Equals( "witch" ) )
		{
			return SocialManager.Instance.CurrentConfig.GetAchievementId( Config.ACHIEVEMENT_BEAT_WITCH );
		}
		else if( monster.Id.Equals( "treant" ) )
		{
			return SocialManager.Instance.CurrentConfig.GetAchievementId( Config.ACHIEVEMENT_BEAT_TREANT );
		}
		else if( monster.Id.Equals( "genie" ) )
		{
			return SocialManager.Instance.CurrentConfig.GetAchievementId( Config.ACHIEVEMENT_BEAT_GENIE );
		}
		else if( monster.Id.Equals( "dragon" ) )
		{
			return SocialManager.Instance.CurrentConfig.GetAchievementId( Config.ACHIEVEMENT_BEAT_DRAGON );
		}
		else if( monster.Id.Equals( "llamataur" ) )
		{
			return SocialManager.Instance.CurrentConfig.GetAchievementId( Config.ACHIEVEMENT_BEAT_LLAMATAUR );
		}
		else if( monster.Id.Equals( "ghostking" ) )
		{
			return SocialManager.Instance.CurrentConfig.GetAchievementId( Config.ACHIEVEMENT_BEAT_GHOSTKING );
		}
		else //lich!
		{
			return SocialManager.Instance.CurrentConfig.GetAchievementId( Config.ACHIEVEMENT_BEAT_LICH );
		}
	}

	/// <summary>
	/// Unlike the boss helper, this returns the Config constant itself rather than passing it
	/// through GetAchievementId.
	/// </summary>
	public static string AchievementIdForWinWithHero( Hero hero )
	{
		switch( hero.HeroClass )
		{
			case HeroClass.warrior:
				return Config.ACHIEVEMENT_WIN_WARRIOR;

			case HeroClass.mage:
				return Config.ACHIEVEMENT_WIN_MAGE;

			case HeroClass.priest:
				return Config.ACHIEVEMENT_WIN_PRIEST;

			case HeroClass.rogue:
				return Config.ACHIEVEMENT_WIN_ROGUE;

			case HeroClass.necromancer:
				return Config.ACHIEVEMENT_WIN_NECROMANCER;

			default:
				throw new Exception( "Invalid hero!" );
		}
	}

	public void LoadData()
	{
		if( _isLoaded )
		{
			return;
		}

		_isLoaded = true;

		InitBiomeMap();

		MonsterCardDataParser monsterCardDataParser = new MonsterCardDataParser();
		monsterCardDataParser.Load( "data/monster_cards" );
		_monsterToCardDataMap = monsterCardDataParser.MonsterToCardsMap;

		MonsterDataParser monsterDataParser = new MonsterDataParser();
		monsterDataParser.Load();
		_monsterData = monsterDataParser.MonsterMap;

		HeroLootTableParser heroLootTableParser = new HeroLootTableParser();
		heroLootTableParser.Load();
		_heroLootTableMap = heroLootTableParser.HeroToLootTableMap;
		UnlockableCardsForClass = heroLootTableParser.UnlockableCardsForClass;

		StartingDecksParser startingDecksParser = new StartingDecksParser();
		startingDecksParser.Load();
		_heroToStarterAbilitiesMap = startingDecksParser.HeroIdToDeckMap;

		GenerateListOfAbilities();
	}

	void GenerateListOfAbilities()
	{
		Type myType = typeof( AbilityFactory );
        // Only public static methods are scanned; each one returning AbilityData is invoked with
        // no arguments.
        MethodInfo[] myMethods = myType.GetMethods( BindingFlags.Public | BindingFlags.Static );
		foreach( MethodInfo abilityFactoryMethod in myMethods )
		{
			if( abilityFactoryMethod.ReturnType == typeof( AbilityData ) )
			{
				Debug.Log( "Attempting to add " + abilityFactoryMethod.Name );
				try
				{
					// A method that needs parameters, throws, or returns null ends in the catch
					// below, so it is logged and left out of AllAbilities.
					AbilityData data = abilityFactoryMethod.Invoke( null, null ) as AbilityData;
				
					// The identifier is the factory method's name, which ties each collected
					// ability back to the method that made it.
					data.Identifier = abilityFactoryMethod.Name;
					AllAbilities.Add( data );
				}
				catch( Exception )
				{
					UnityEngine.Debug.LogWarning( "couldn't create " + abilityFactoryMethod.Name );
				}
				Debug.Log( "suceeding in adding " + abilityFactoryMethod.Name );
			}
		}
	}

	public List<AbilityData> AllEquipment
	{
		get
		{
			// A new filtered list is built on every access, so changes to it do not affect
			// AllAbilities.
			return AllAbilities.Where( ( AbilityData ability ) =>
		    ability.IsEquipment && !ability.ShouldExcludeFromRandomizer
			).ToList();
		}
	}

	void InitBiomeMap()
	{
		// Biomes are created only on the first call, one per BiomeType value.
		if( BiomeMap == null )
		{
			BiomeMap = new Dictionary<BiomeType, Biome>();
			foreach( BiomeType biome in Enum.GetValues( typeof( BiomeType ) ) )
			{
				BiomeMap.Add( biome, new Biome( biome ) );
			}
		}
	}

	public Monster MonsterDataForId( string id )
	{
		// Ids are lowercased before lookup, so callers may pass any casing; an unknown id throws
		// KeyNotFoundException.
		id = id.ToLower();
		return _monsterData[ id ].Copy();
	}

	public Monster CreateMonster(string id, int level)
	{
		id = id.ToLower();

		Monster monster = null;

		try
		{
		monster = _monsterData[ id ].Copy();
		}
		catch( Exception )
		{
			BattleApp.Instance.ShowDebugError( "monster with ID " + id + " not found" );
			// The fallback is a copy of the stored skeleton, with no cards added and no level-up.
			return _monsterData[ "skeleton" ].Copy();
		}

		List<AbilityGenerator[]> abilities = _monsterToCardDataMap[ id ];

		// The level is used as a zero-based index into each array, so every array must be longer
		// than the requested level.
		foreach( AbilityGenerator[] cardArray in abilities )
		{
			// monster card logic handled with arrays. Each element in the array corresponds to monster level.
			// EXAMPLE:
				// Dark Rift, 1, 0
				// Dark Rift, 2, 1
				// Dark Rift, 3, 2
				// Dark Rift, 4, 2
				// Dark Rift, 5, 3
				// Dark Rift, 6, 4
				// Dark Rift, 7, 5

			AbilityGenerator generator = cardArray[ level ];

			int limit = generator.Quantity;
			for( int i = 0; i < limit; i++ )
			{
				AbilityData card = AbilityFactory.AbilityWithName( generator.AbilityName );
				// An unknown ability name stops building at once: the monster is returned with the
				// cards added so far, unshuffled, without level-up or difficulty adjustments.
				if( card == null )
				{
					BattleApp.Instance.ShowDebugError( "ability with ID " + generator.AbilityName + " for enemy " + monster.Name );
					return monster;
				}
				
				card.Level = generator.CardLevel;
				card.Owner = monster;
				monster.Deck.AddCard( card );
			}
		}

		// Shuffling happens before LevelUpTo, and before any difficulty changes to health, buffs
		// or cards.
		monster.Deck.Shuffle();

		monster.LevelUpTo( level );

		if( Session.Instance.IsHardMode && Session.Instance.DifficultyLevel >= DemonModeDifficultyManager.DIFFICULTY_MORE_HEALTH )
		{
			// For example, Max 200 with a 0.25 bonus becomes 250; SetToMax then raises current
			// health to match.
			monster.Hp.UpdateMax( (int)( monster.Hp.Max * ( 1.0f + DemonModeDifficultyManager.Instance.EnemyHealthBonus() ) ) );
			monster.Hp.SetToMax();
		}

		if( monster.Id.Equals( "lich" ) )
		{
			// The lich factor is applied directly rather than as 1 plus a bonus, and it stacks on
			// top of the hard-mode increase above.
			monster.Hp.UpdateMax( (int)( monster.Hp.Max * DemonModeDifficultyManager.Instance.FinalBossHealthBonus() ) );
			monster.Hp.SetToMax();
		}

		// Below the boss-buff difficulty, bosses start without any buffs.
		if( Session.Instance.DifficultyLevel < DemonModeDifficultyManager.DIFFICULTY_BOSS_BUFFS && monster.IsBoss )
		{
			monster.StartingBuffs.Clear();
		}

		if( DemonModeDifficultyManager.Instance.ShouldEnhanceEnemyDecks() )
		{
			// create a temp list of cards to remove so we don't modify the collection while iterating
			List<AbilityData> cardsToRemove = new List<AbilityData>();
			foreach( AbilityData card in monster.Deck.Cards )
			{
				if( card.Title.Equals( Strings.CARD_SLASH ) )
				{
					cardsToRemove.Add( card );
				}
			}

			foreach( AbilityData card in cardsToRemove )
			{
				monster.Deck.RemoveCard( card );
			}

			// build a list of indexes so we can shuffle it and choose random cards to upgrade
			List<int> indexesOfRemainingCards = new List<int>();
			// The indexes are taken after the Slash cards are removed, so they refer only to the
			// remaining cards.
			for( int i = 0; i < monster.Deck.Cards.Count; ++i )
			{
				indexesOfRemainingCards.Add( i );
			}

			indexesOfRemainingCards.Shuffle();

			// The shuffled index list keeps each card from being picked twice; the upgrade count
			// must not exceed the number of remaining cards. For example, with six cards left and
			// a count of two, two different random cards gain one level each.
			for( int i = 0; i < Stats.CardsToUpgradeForMonsterLevel( level ); ++i )
			{
				int cardIndex = indexesOfRemainingCards[ i ];
				// A card already at the maximum level is skipped without a replacement, so fewer
				// cards may be upgraded than the count.
				if( monster.Deck.Cards[ cardIndex ].Level < Stats.MAX_CARD_LEVEL )
				{
					monster.Deck.Cards[ cardIndex ].Level++;
				}
			}
		}

		return monster;
	}

	Deck<AbilityData> DeckForAbilityList( List<AbilityGenerator> generators, Unit owner )
	{
		Deck<AbilityData> deck = new Deck<AbilityData>();
		foreach( AbilityGenerator generator in generators )
		{
			// Each generator becomes Quantity cards of the same name and level, and they all share
			// the given owner.
			int limit = generator.Quantity;
			for( int i = 0; i < limit; i++ )
			{
				// Unlike CreateMonster, there is no null check here, so an unknown name throws
				// when the level is set.
				AbilityData card = AbilityFactory.AbilityWithName( generator.AbilityName );
				card.Level = generator.CardLevel;
				card.Owner = owner;
				deck.AddCard( card );
			}
		}

		deck.Shuffle();
		return deck;
	}

	public LootTable LootTableForCurrentHero()
	{
		return _heroLootTableMap[ Session.Instance.CurrentClass ];
	}

	public Deck<AbilityData> StartingDeckForHero( HeroClass classId, Unit owner )
	{
		// An unknown class id throws KeyNotFoundException.
		Deck<AbilityData> deck = DeckForAbilityList( _heroToStarterAbilitiesMap[ classId ], owner );

		// Each unlocked card replaces one level-0 Slash and belongs to the owner. First() throws if
		// none are left, and the added card keeps the default level.
		foreach( string unlockableCard in GameData.Instance.UnlockableCardsForClass[ classId ] )
		{
			if( PersistentData.Instance.UnlockedCards.Contains( unlockableCard ) )
			{
				AbilityData cardToRemove = deck.Cards.Where( ( AbilityData card ) =>
					card.Title.Equals( Strings.CARD_SLASH ) && card.Level == 0
				).First();

				deck.RemoveCard( cardToRemove );
				AbilityData addedCard = AbilityFactory.AbilityWithName( unlockableCard );
				addedCard.Owner = owner;
				deck.AddCard( addedCard );
			}
		}

		return deck;
	}

	public int XpForMonster( Monster monster )
	{
		// Experience is one more than the monster's level: level 0 gives 1 and level 3 gives 4.
		return monster.Level + 1;
	}

	public int DifficultyAvailableToCurrentClass()
	{
		// The map is keyed by the enum value's name, so a class without an entry throws
		// KeyNotFoundException.
		return PersistentData.Instance.HeroIdToDifficultyMap[ Session.Instance.Hero.HeroClass.ToString() ];
	}

	public int DifficultyAvailableToCurrentClass( HeroClass heroClass )
	{
		return PersistentData.Instance.HeroIdToDifficultyMap[ heroClass.ToString() ];
	}
}
