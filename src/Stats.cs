/*
 * Central numeric tuning for the game: fixed constants plus static lookups that map a level, floor
 * or count to hero and monster stats, gold costs and rewards, XP thresholds and gem totals. Most
 * lookups index a literal array, so the valid range is that array's length and an index outside it
 * throws, except where noted below. Temple and upgrade gold costs are scaled by the
 * DemonModeDifficultyManager multiplier, and GemsEarned reads the run totals from Session.
 */
using System;
using System.Linq;
using UnityEngine;
using Random = System.Random;

public class Stats {
    public static readonly float PERCENT_HEALTH_FOR_REST = 0.2f;
    public static readonly float PERCENT_HEALTH_FOR_FLEE = 0.2f;
    public static readonly int STAMINA_FOR_DISCARD = 4;
    public static readonly int MAX_CARD_LEVEL = 2;
    public static readonly int[] LOW_DAMAGE_PROGRESSION = new int[] {2, 3, 4, 6, 8};
    public static readonly int[] MED_DAMAGE_PROGRESSION = new int[] {3, 5, 7, 10, 13};
    public static readonly int[] HIGH_DAMAGE_PROGRESSION = new int[] {4, 6, 10, 15, 20};
    public static readonly int GEMS_PER_MONSTER = 3;
    public static readonly int GEMS_PER_BOSS = 25;
    public static readonly int GEMS_PER_FINAL_BOSS = 60;
    public static readonly int GOLD_PER_GEM = 3;

    /// <summary>
    /// Sums weighted kills plus a third of the gold, using integer division: 10 monsters, 1 boss
    /// and 20 gold give 30 + 25 + 6 = 61. A difficulty level of 0 or more scales that total by its
    /// multiplier and truncates; -1 leaves it unscaled.
    /// </summary>
    public static int GemsEarned() {
        int gemsEarned = GEMS_PER_MONSTER* Session.Instance.MonstersDefeated + GEMS_PER_BOSS * Session.Instance.BossesDefeated + GEMS_PER_FINAL_BOSS * Session.Instance.FinalBossDefeated + Session.Instance.Gold / GOLD_PER_GEM;
        if (Session.Instance.DifficultyLevel >= 0) {
            gemsEarned = (int)(gemsEarned * DemonModeDifficultyManager.MULTIPLIERS[Session.Instance.DifficultyLevel]);
        }
        return gemsEarned;
    }

    public static readonly int GEM_UNLOCK_COST = 100;

    public Stats() {
    }

    /// <summary>
    /// Floors 0, 1 and 2 give boss levels 3, 7 and 9; any other floor gives 0.
    /// </summary>
    public static int BossLevelForFloor(int floor) {
        switch (floor) {
            case 0:
                return 3;
            case 1:
                return 7;
            case 2:
                return 9;
            default:
                return 0;
        }
    }

    public static int GoldCostForTemple() {
        // The first temple is free. After that the price is 5 plus 10 for each earlier paid use,
        // capped at 25. With TemplesUsed at 3 or more the base is 25, and the multiplied result is
        // truncated.
        int gold = Session.Instance.TemplesUsed == 0 ? 0 : Mathf.Min(25, (5 + (Session.Instance.TemplesUsed - 1) * 10)); // 0,5,15,
        int adjusted = (int) (gold * Singleton<DemonModeDifficultyManager>.Instance.BlacksmithAndTempleCostMultiplier());
        return adjusted;
    }

    /// <summary>
    /// Only levels 0 to 2 exist: 10, 15 and 20 gold, scaled by the difficulty multiplier and
    /// truncated.
    /// </summary>
    public static int GoldCostForCardLevel(int level) {
        int[] levels = new int[] {10, 15, 20};
        return (int) (levels[level]*Singleton<DemonModeDifficultyManager>.Instance.BlacksmithAndTempleCostMultiplier());
    }

    /// <summary>
    /// Levels 0 to 2 cost 3, 6 and 10. Any other level logs an error and returns 0 instead of
    /// throwing, so Procedural's floor-based shop check then treats the shop as free.
    /// </summary>
    public static int ShopGoldCostForCardLevel(int level) {
        try {
            int[] levels = new int[] {3, 6, 10};
            return levels[level];
        } catch (Exception) {
            Debug.LogError("Shouldn't have out of range level here");
            return 0;
        }
    }

    /// <summary>
    /// Valid levels are 0 to 9.
    /// </summary>
    public static int GoldRewardForMonsterKill(int level) {
        int[] li = new int[] {2, 3, 4, 5, 6, 8, 10, 12, 14, 16};

        return li[level];
    }

    /// <summary>
    /// Valid levels are 0 to 4.
    /// </summary>
    public static int GoldForSellingCard(int level) {
        int[] li = new int[] {2, 4, 8, 14, 30};

        return li[level];
    }

    public static int BaseHeroHpForLevel(int level) {
        // A negative level clamps to 0; the hero tables still cover only levels 0 to 9.
        level = Mathf.Max(0, level);
        return new int[] {10, 13, 16, 20, 25, 31, 38, 45, 52, 60}[level];
        
    }

    public static int BaseHeroStaminaForLevel(int level) {
        level = Mathf.Max(0, level);
        return new int[] {8, 8, 9, 9, 10, 11, 12, 12, 14, 14}[level];
    }

    public static int BaseHeroSpeedForLevel(int level) {
        level = Mathf.Max(0, level);
        return new int[] {3, 3, 4, 4, 4, 4, 5, 5, 5, 5}[level];
    }

    /// <summary>
    /// Unlike the hero tables, these don't clamp, so the level must be 0 to 9.
    /// </summary>
    public static int BaseHpForLevel(int level) {
        return new int[] {5, 8, 12, 16, 20, 26, 32, 38, 48, 60}[level];
    }

    public static int BaseStaminaForLevel(int level) {
        return new int[] {5, 7, 8, 9, 9, 10, 11, 12, 12, 12}[level];
    }

    public static int BaseSpeedForLevel(int level) {
        return new int[] {2, 2, 3, 3, 3, 4, 4, 4, 4, 4}[level];
    }

    /// <summary>
    /// Covers levels 0 to 11; XpForLevel(1) is 2, which Session.Reset uses.
    /// </summary>
    public static int XpForLevel(int level) {
        int[] li = {0, 2, 4, 8, 13, 20, 25, 30, 36, 45, 60, 75};
        return li[level];
    }

    /// <summary>
    /// Valid monster levels are 0 to 9.
    /// </summary>
    public static int CardsToUpgradeForMonsterLevel(int monsterLevel) {
        int[] li = {0, 1, 1, 1, 2, 2, 2, 3, 3, 4};
        return li[monsterLevel];
    }

    /// <summary>
    /// Moves a class's difficulty by delta and clamps it to -1 through 5, so a delta of +3 from 4
    /// stores 5. The class's own field is written, then the hero-id map is rebuilt and persistent
    /// data saved. An unmapped class throws before anything is stored.
    /// </summary>
    public static void UpdateDifficultyLevelForClass(HeroClass heroClass, int delta) {
        int cur = Data.Instance.DifficultyAvailableToCurrentClass(heroClass);
        int advanced = Mathf.Max(-1, cur + delta);
        advanced = Mathf.Min(5, advanced);
        switch (heroClass) {
            case HeroClass.warrior:
                PersistentData.Instance.WarriorDifficulty = advanced;
                break;
            case HeroClass.mage:
                PersistentData.Instance.MageDifficulty = advanced;
                break;
            case HeroClass.priest:
                PersistentData.Instance.PriestDifficulty = advanced;
                break;
            case HeroClass.necromancer:
                PersistentData.Instance.NecromancerDifficulty = advanced;
                break;
            case HeroClass.rogue:
                PersistentData.Instance.RogueDifficulty = advanced;
                break;
            default:
                throw new NotImplementedException("No difficulty mapping assigned for " + heroClass);
        }

        PersistentData.Instance.BuildHeroIdToDifficultyMap();
        PersistentData.Instance.Save();
    }
}
