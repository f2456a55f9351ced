/*
 * Builds the random content of a run: level-up reward cards, potions, treasure and shop abilities,
 * boon encounters, monster encounters and the ordered encounter list for a floor. Every method is
 * static and reads the shared Session.Instance singleton for hero, floor, biome and gold, and
 * GameData for loot tables and monster data. Ability rewards, treasure and shop stock are all
 * drawn from a FantasyGashapon loaded for the current floor and the hero's loot table.
 * ChooseCardLevelForTreasure then sets their level. Randomness comes from UnityEngine.Random, and
 * from Guid ordering for the floor shuffle.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Fabric.Crashlytics;

using UnityEngine;
using UnityEngine.Assertions;
using Random = UnityEngine.Random;

public class Procedural {
    /// <summary>
    /// Alternates by hero level: even levels, including 0, give the two stat cards, and odd levels
    /// give two ability cards.
    /// </summary>
    public static List<RewardCard> GenerateLevelUpRewards() {
        if (Session.Instance.Hero.Level%2 == 0) {
            return GenerateStatRewardCards();
        }

        return GenerateAbilityRewardCards();
    }

    public static AbilityData GenerateRandomPotion() {
        // The int overload of Random.Range excludes its upper bound, so every potion name is an
        // equally likely pick.
        string id = Data.PotionNames[UnityEngine.Random.Range(0, Data.PotionNames.Count)];
        AbilityData potion = AbilityFactory.AbilityWithName(id);
        return potion;
    }

    /// <summary>
    /// Returns the same two cards in this order every time: a +5 Hp stat bonus, then a free
    /// upgrade.
    /// </summary>
    private static List<RewardCard> GenerateStatRewardCards() {
        List<RewardCard> cards = new List<RewardCard>();

        RewardStatBonus health = new RewardStatBonus();
        health.Amount = 5;
        health.StatType = StatType.Hp;
        health.Title = Strings.PLUS_HEALTH;
        health.SpritePath = Sprites.HEALTH;
        health.ColorSplash = Colors.COLOR_SPLASH_RED;
        health.TooltipText = Strings.STAT_BUFF_HEALTH;
        cards.Add(health);

        RewardFreeUpgrade upgrade = new RewardFreeUpgrade();
        upgrade.Title = Strings.ENCOUNTER_FREE_UPGRADE_TITLE;
        upgrade.TooltipText = Strings.FREE_UPGRADE_INFO;
        upgrade.ColorSplash = Colors.COLOR_SPLASH_PURPLE;
        upgrade.SpritePath = Sprites.ENCOUNTER_BLACKSMITH;
        cards.Add(upgrade);

        return cards;
    }

    private static List<RewardCard> GenerateAbilityRewardCards() {
        List<RewardCard> cards = new List<RewardCard>();

        // The two draws load separate gashapons that differ only in their predicate. This one
        // answers true for ids already among the hero's cards; the second answers true for ids not
        // among them.
        FantasyGashapon gashapon = new FantasyGashapon().Load(Session.Instance.CurrentFloor, GameData.Instance.LootTableForCurrentHero(), (string id) => {
            bool isOwned = false;
            foreach (AbilityData dat in Session.Instance.Hero.AllCards) {
                if (dat.Identifier.Equals(id)) {
                    isOwned = true;
                    break;
                }
            }
            Debug.Log("does " + id + " existing in deck?" + isOwned);
            return isOwned;
        });
        AbilityData data = AbilityFactory.AbilityWithName(gashapon.Draw().Id);
        data.Level = ChooseCardLevelForTreasure(data);
        data.Owner = Session.Instance.Hero;
        cards.Add(new RewardAbilityCard(data));

        gashapon = new FantasyGashapon().Load(Session.Instance.CurrentFloor, GameData.Instance.LootTableForCurrentHero(), (string id) => {
            bool isOwned = false;
            foreach (AbilityData dat in Session.Instance.Hero.AllCards) {
                if (dat.Identifier.Equals(id)) {
                    isOwned = true;
                    break;
                }
            }
            return !isOwned;
        });

        data = AbilityFactory.AbilityWithName(gashapon.Draw().Id);
        data.Level = ChooseCardLevelForTreasure(data);
        data.Owner = Session.Instance.Hero;
        cards.Add(new RewardAbilityCard(data));

        return cards;
    }

    /// <summary>
    /// Drops offered boons the hero can't use and tops the list back up to two. Replacement
    /// candidates are tracked by full type name. Each type already offered is struck from them, so
    /// a replacement never duplicates it, and TrainingEncounter stays a candidate throughout.
    /// Example: [Potion, Temple] at full Hp with enough gold drops Potion and leaves the candidates
    /// Upgrade, Shop, Treasure and Training, so Upgrade is added, giving [Temple, Upgrade].
    /// </summary>
    public static void ReplaceBoonsIfNecessary(List<EncounterCard> boons) {
        List<string> totalPossibleBoonNames = new List<string>();

        totalPossibleBoonNames.Add(typeof (UpgradeEncounter).ToString());
        totalPossibleBoonNames.Add(typeof (TempleEncounter).ToString());

        totalPossibleBoonNames.Add(typeof (PotionEncounter).ToString());
        totalPossibleBoonNames.Add(typeof (ShopEncounter).ToString());
        totalPossibleBoonNames.Add(typeof (TreasureEncounter).ToString());
        totalPossibleBoonNames.Add(typeof (TrainingEncounter).ToString());
        
        List<EncounterCard> boonsToRemove = new List<EncounterCard>();
        for (int i = 0; i < boons.Count; i++) {
            if (boons[i] is PotionEncounter) {
                totalPossibleBoonNames.Remove(typeof (PotionEncounter).ToString());
            } else if (boons[i] is TempleEncounter) {
                totalPossibleBoonNames.Remove(typeof (TempleEncounter).ToString());
            } else if (boons[i] is UpgradeEncounter) {
                totalPossibleBoonNames.Remove(typeof (UpgradeEncounter).ToString());
            } else if (boons[i] is ShopEncounter) {
                totalPossibleBoonNames.Remove(typeof (ShopEncounter).ToString());
            } else if (boons[i] is TreasureEncounter) {
                totalPossibleBoonNames.Remove(typeof (TreasureEncounter).ToString());
            }



            // Eliminate Impossible boons (missing gold, full health)
            if (Session.Instance.Hero.Hp.IsMax) {
                if (boons[i] is PotionEncounter) {
                    boonsToRemove.Add(boons[i]);
                }
                totalPossibleBoonNames.Remove(typeof(PotionEncounter).ToString());
            }

            // Each affordability test both marks a matching boon for removal and strikes its type
            // from the candidates, so an unaffordable kind is never added back as a replacement.
            if (Stats.GoldCostForTemple() > Session.Instance.Gold) {
                if (boons[i] is TempleEncounter) {
                    boonsToRemove.Add(boons[i]);
                }
                totalPossibleBoonNames.Remove(typeof(TempleEncounter).ToString());
            }

            // The current floor is passed as the card level, so the shop threshold is 3, 6 or 10
            // gold on floors 0 to 2.
            if (Stats.ShopGoldCostForCardLevel(Session.Instance.CurrentFloor) > Session.Instance.Gold) {
                if (boons[i] is ShopEncounter) {
                    boonsToRemove.Add(boons[i]);
                }
                totalPossibleBoonNames.Remove(typeof(ShopEncounter).ToString());
            }

            // Upgrades are judged against the cheapest cost, the level-0 upgrade.
            if (Session.Instance.Gold < Stats.GoldCostForCardLevel(0)) {
                if (boons[i] is UpgradeEncounter) {
                    boonsToRemove.Add(boons[i]);
                }
                totalPossibleBoonNames.Remove(typeof(UpgradeEncounter).ToString());
            }
        }

        // Removal waits until here so the indexed loop above never sees the list shrink under it.
        foreach (EncounterCard c in boonsToRemove) {
            boons.Remove(c);
        }

        // Replacements come from the candidate list in its fixed order, not at random, and n moves
        // forward so each added type differs from the last.
        int n = 0;
        while (boons.Count < 2) {
            EncounterCard boon = (EncounterCard)Activator.CreateInstance(Type.GetType(totalPossibleBoonNames[n++]));
            boons.Add(boon);
        }
    }

    /// <summary>
    /// Draws from five equally weighted encounter types, none of them training. It keeps drawing
    /// until the second card's type differs from the first, so the result is always two distinct
    /// types.
    /// </summary>
    public static List<EncounterCard> GenerateTwoUniqueBoons() {
        List<EncounterCard> boons = new List<EncounterCard>();
        Gashapon gashapon = new Gashapon();
        gashapon.AddTicket(typeof (PotionEncounter).Name, 1);
        gashapon.AddTicket(typeof (ShopEncounter).Name, 1);
        gashapon.AddTicket(typeof (UpgradeEncounter).Name, 1);
        gashapon.AddTicket(typeof (TempleEncounter).Name, 1);
        gashapon.AddTicket(typeof (TreasureEncounter).Name, 1);
        while (boons.Count < 2) {
            Ticket ticket = gashapon.Draw();
            // Type.GetType resolves the ticket id, a bare type name, to the encounter class, which
            // is then built with its parameterless constructor.
            EncounterCard encounterCard = (EncounterCard) Activator.CreateInstance(Type.GetType(ticket.Id));
            if (boons.Count == 0) {
                boons.Add(encounterCard);
            } else if (boons[0].GetType() != encounterCard.GetType()) {
                boons.Add(encounterCard);
            }
        }
        return boons;
    }

    public static AbilityData GenerateTreasure() {
        FantasyGashapon gashapon = new FantasyGashapon().Load(Session.Instance.CurrentFloor, GameData.Instance.LootTableForCurrentHero(), null);
        Ticket ticket = gashapon.Draw();
        // Any exception while building the ability is reported to Crashlytics and printed, and the
        // method then returns null, so callers must handle a null treasure.
        try {
            AbilityData data = AbilityFactory.AbilityWithName(ticket.Id);
            data.Level = ChooseCardLevelForTreasure(data);
            data.Owner = Session.Instance.Hero;
            return data;
        } catch (Exception e) {
            Crashlytics.RecordCustomException("Couldn't find ability", "Ability was " + ticket.Id, e.StackTrace);
            MonoBehaviour.print(e.Message);
            MonoBehaviour.print("Couldn't find ability with ticket name : " + ticket.Id);
        }
        return null;
    }

    /// <summary>
    /// Same draw as GenerateTreasure, but Owner is left unset and nothing goes to Crashlytics.
    /// Returns null when the ability can't be built.
    /// </summary>
    public static AbilityData GenerateShopInventory() {
        FantasyGashapon gashapon = new FantasyGashapon().Load(Session.Instance.CurrentFloor, GameData.Instance.LootTableForCurrentHero(), null);
        Ticket ticket = gashapon.Draw();
        try {
            AbilityData data = AbilityFactory.AbilityWithName(ticket.Id);
            data.Level = ChooseCardLevelForTreasure(data);
            return data;
        } catch (Exception) {
            MonoBehaviour.print("Couldn't find ability with ticket name : " + ticket.Id);
        }
        return null;
    }

    /// <summary>
    /// Cards that can't be upgraded stay at level 0. For the rest, level is the current floor minus
    /// the card's tier, so a tier-1 card found on floor 2 comes out at level 1.
    /// </summary>
    public static int ChooseCardLevelForTreasure(AbilityData card) {
        if (!card.CanBeUpgraded) {
            return 0;
        }
        return Session.Instance.CurrentFloor - card.Tier;
    }

    public static int GoldForTreasure() {
        // The int Random.Range(2, 6) yields 2 to 5, so floor 0 gives 2 to 5 gold and floor 2 gives
        // 6 to 15.
        return (1 + Session.Instance.CurrentFloor) * Random.Range(2, 6);
    }

    public static MonsterEncounter GenerateMonsterEncounter(Biome biome, int level) {
        MonsterEncounter m = new MonsterEncounter();
        m.MonsterLevel = level;

        // In hard mode, a coin flip of 1 narrows the pool to demons; otherwise demons and
        // non-demons both stay. In normal mode demons are always filtered out.
        string[] monsterNamesForLevel = MonsterNamesForLevel(biome, level);
        if (Session.Instance.IsHardMode) {
            if (MiscUtil.CoinFlip() == 1) {
                monsterNamesForLevel = monsterNamesForLevel.Where((string monsterName) => GameData.Instance.MonsterDataForId(monsterName).IsDemon).ToArray();
            }
        } else {
            monsterNamesForLevel = monsterNamesForLevel.Where((string monsterName) => GameData.Instance.MonsterDataForId(monsterName).IsDemon == false).ToArray();
        }
        
        // Picks one name uniformly from the filtered pool.
        m.MonsterName = monsterNamesForLevel[Random.Range(0, monsterNamesForLevel.Length)];
        return m;
    }

    public static Biome RandomBiome() {
        // Chooses a BiomeType uniformly and maps it to its Biome through GameData's BiomeMap.
        BiomeType[] values = Enum.GetValues(typeof (BiomeType)) as BiomeType[];
        return GameData.Instance.BiomeMap[values[Random.Range(0, values.Length)]];
    }

    /// <summary>
    /// Returns every monster id of the biome as an array; the level argument does not change the
    /// result.
    /// </summary>
    private static string[] MonsterNamesForLevel(Biome biome, int level) {
        List<string> arr = biome.MonsterIds;

        return arr.ToArray();
    }

    /// <summary>
    /// Lays out a floor as monsters, boons, decisions and bosses. Example for floor 1, where the
    /// base level is 3: the monster levels become 3, 3, 4, 4, then a shuffled mix of three 5s and
    /// two 6s, nine monsters in all.
    /// </summary>
    public static List<EncounterCard> SetupEncountersForFloor(int floor) {
        List<EncounterCard> encounterCards = new List<EncounterCard>();

        int baseLevel = floor * 3;

        List<int> enemyLevels = new List<int>();
        Enumerable.Range(0, 3).ToList().ForEach(o => {
            enemyLevels.Add(baseLevel + 2);
        });

        Enumerable.Range(0, 2).ToList().ForEach(o => {
            enemyLevels.Add(baseLevel + 3);
        });

        // Ordering by fresh Guids shuffles only the five harder levels. The four easier ones are
        // inserted at the front afterwards, so each floor opens with its weakest fights.
        enemyLevels = enemyLevels.OrderBy(o => Guid.NewGuid()).ToList();
        Enumerable.Range(0, 2).ToList().ForEach(o => {
            enemyLevels.Insert(0, baseLevel + 1);
        });

        Enumerable.Range(0, 2).ToList().ForEach(o => {
            enemyLevels.Insert(0, baseLevel);
        });

        foreach (int level in enemyLevels) {
            encounterCards.Add(GenerateMonsterEncounter(Session.Instance.CurrentBiome, level));
        }

        // Five boons are inserted at positions that start from 2 and step forward by 2 or 3; once
        // a position reaches the end of the list it restarts at 3. With nine monsters and steps of
        // 2, the boons land at 4, 6, 8, 10 and 12. With steps of 3, the fourth position, 14,
        // reaches past the 12-card list and restarts at 3.
        int numTreasures = 2;

        for (int i = 0; i < 5; i++) {
            numTreasures += 2 + Random.Range(0, 2);

            if (numTreasures >= encounterCards.Count) {
                Debug.Log("restarting from the beginning");
                numTreasures = 3;
            }

            encounterCards.Insert(numTreasures, new BoonEncounter());
        }

        for (int i = 0; i < 2; i++) {
            // The index runs from 2 to Count - 1, so a decision never takes the first two slots
            // and always lands before the current last card.
            int index = 2 + Random.Range(0, encounterCards.Count - 2);
            encounterCards.Insert(index, new DecisionEncounter());
        }

        string bossName = Session.Instance.CurrentBiome.BossIds[0];

        BossEncounter b = new BossEncounter();
        b.MonsterName = bossName;
        b.MonsterLevel = Stats.BossLevelForFloor(floor);

        // The floor boss comes after every other encounter, at the level given by
        // BossLevelForFloor.
        encounterCards.Add(b);

        // This tests Session.CurrentFloor, not the floor argument. Before floor 1, a biome choice
        // for the next floor follows the boss; otherwise the final boss closes the run.
        if (Session.Instance.CurrentFloor < 1) {
            BiomeSelectionEvent bse = new BiomeSelectionEvent(floor + 1);
            encounterCards.Add(bse);
        } else {
            FinalBossEncounter final = new FinalBossEncounter();
            final.MonsterName = "lich";
            encounterCards.Add(final);
        }

        return encounterCards;
    }
}
