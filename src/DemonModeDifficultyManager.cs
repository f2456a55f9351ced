/*
 * Reports difficulty modifiers. Most methods return fixed values. Final-boss health, boss buffs
 * and enhanced enemy decks turn on once Session.Instance.DifficultyLevel reaches their threshold
 * constant.
 */
using UnityEngine;

public class DemonModeDifficultyManager : Singleton<DemonModeDifficultyManager> {
    /// <summary>
    /// Thresholds are compared with &gt;=, so a higher level keeps every feature unlocked at lower
    /// ones.
    /// </summary>
    public static readonly int DIFFICULTY_DEMONS = 0;
    public static readonly int DIFFICULTY_MORE_HEALTH = 1;
    public static readonly int DIFFICULTY_IMPROVED_DECKS = 2;
    public static readonly int DIFFICULTY_BOSS_BUFFS = 3;
    public static readonly int DIFFICULTY_FINAL_BOSS = 4;

    public static readonly float[] MULTIPLIERS = { 1.2f, 1.4f, 1.6f, 1.8f, 2.0f };

    public float EnemyHealthBonus() {
        return 0.3f;
    }

    public float BossHealthBonus() {
        return 0.3f;
    }

    public float FinalBossHealthBonus() {
        // At level 4 or above this returns 2; below that it returns 1.
        if (Session.Instance.DifficultyLevel >= DIFFICULTY_FINAL_BOSS) {
            return 2f;
        }

        return 1;
    }

    public bool DoesLevelingRestoreHealth() {
        return false;
    }

    public float BlacksmithAndTempleCostMultiplier() {
        return 1f;
    }

    public float DemonPercentage() {
        return 0.75f;
    }

    public bool IsBossBuffEnabled() {
        return Session.Instance.DifficultyLevel >= DIFFICULTY_BOSS_BUFFS;
    }

    public bool ShouldEnhanceEnemyDecks() {
        return Session.Instance.DifficultyLevel >= DIFFICULTY_IMPROVED_DECKS;
    }

}
