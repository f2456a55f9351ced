/*
 * Holds compile-time string constants for one leaderboard and twelve achievements, kept in one
 * static class so callers refer to a named field instead of repeating the raw text. Because they
 * are const, each value is copied into any caller at build time.
 */
using UnityEngine;

public static class GPGSIds
{
    public const string achievement_father_of_dragons = "ACHIEVEMENT_FATHER_OF_DRAGONS_ID";
    public const string achievement_chop_chop = "ACHIEVEMENT_CHOP_CHOP_ID";
    /// <summary>
    /// The only leaderboard entry; every other field names an achievement.
    /// </summary>
    public const string leaderboard_top_scores = "LEADERBOARD_TOP_SCORES_ID";
    public const string achievement_got_it_from_yo_llama = "ACHIEVEMENT_GOT_IT_FROM_YO_LLAMA_ID";
    public const string achievement_winner_winner = "ACHIEVEMENT_WINNER_WINNER_ID";
    public const string achievement_afraid_of_no_ghosts = "ACHIEVEMENT_AFRAID_OF_NO_GHOSTS_ID";
    public const string achievement_ice_and_fire = "ACHIEVEMENT_ICE_AND_FIRE_ID";
    public const string achievement_suavecito = "ACHIEVEMENT_SUAVECITO_ID";
    public const string achievement_fast_learner = "ACHIEVEMENT_FAST_LEARNER_ID";
    public const string achievement_touched_by_an_angel = "ACHIEVEMENT_TOUCHED_BY_AN_ANGEL_ID";
    public const string achievement_big_spender = "ACHIEVEMENT_BIG_SPENDER_ID";
    public const string achievement_stabby = "ACHIEVEMENT_STABBY_ID";
    public const string achievement_witch_please = "ACHIEVEMENT_WITCH_PLEASE_ID";
}
