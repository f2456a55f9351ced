/*
 * Maps the game's own achievement keys to the ids each social platform expects, plus a leaderboard
 * id. Each nested class derives from SocialManager.Config and fills itself in its constructor
 * through AddAchievement(key, platformId), using the static keys declared at the bottom.
 * PersistentData later asks the active config for a platform id by passing one of those keys to
 * GetAchievementId. All three configs register the same fourteen keys and differ only in the ids.
 */
using UnityEngine;

public class Config
{

    /// <summary>
    /// These platform ids differ from the internal keys: the witch key "witch" maps to
    /// "beat_witch".
    /// </summary>
    public class Ios : SocialManager.Config
    {

        public Ios()
        {
            this.LeaderboardId = "topscores_necro";
            this.AddAchievement(ACHIEVEMENT_COMPLETE_TUTORIAL, "complete_tutorial");
            this.AddAchievement(ACHIEVEMENT_BEAT_WITCH, "beat_witch");
            this.AddAchievement(ACHIEVEMENT_BEAT_TREANT, "beat_treant");
            this.AddAchievement(ACHIEVEMENT_BEAT_GENIE, "beat_genie");
            this.AddAchievement(ACHIEVEMENT_BEAT_DRAGON, "beat_dragon");
            this.AddAchievement(ACHIEVEMENT_BEAT_GHOSTKING, "beat_ghostking");
            this.AddAchievement(ACHIEVEMENT_BEAT_LLAMATAUR, "beat_llamataur");
            this.AddAchievement(ACHIEVEMENT_BEAT_LICH, "beat_lich");
            this.AddAchievement(ACHIEVEMENT_WIN_MAGE, "win_mage");
            this.AddAchievement(ACHIEVEMENT_WIN_PRIEST, "win_priest");
            this.AddAchievement(ACHIEVEMENT_WIN_ROGUE, "win_rogue");
            this.AddAchievement(ACHIEVEMENT_WIN_WARRIOR, "win_warrior");
            this.AddAchievement(ACHIEVEMENT_WIN_NECROMANCER, "win_necromancer");
            this.AddAchievement(ACHIEVEMENT_UNLOCK_CARD, "unlock_card");
        }
    }

    /// <summary>
    /// Each Android id is the literal string written here, one per key, in the same order as the
    /// Ios list.
    /// </summary>
    public class Android : SocialManager.Config
    {

        public Android()
        {
            // LeaderboardId is inherited from SocialManager.Config and set in each constructor.
            this.LeaderboardId = "ANDROID_LEADERBOARD_ID";
            this.AddAchievement(ACHIEVEMENT_COMPLETE_TUTORIAL, "ANDROID_ACHIEVEMENT_ID_COMPLETE_TUTORIAL");
            this.AddAchievement(ACHIEVEMENT_BEAT_WITCH, "ANDROID_ACHIEVEMENT_ID_BEAT_WITCH");
            this.AddAchievement(ACHIEVEMENT_BEAT_TREANT, "ANDROID_ACHIEVEMENT_ID_BEAT_TREANT");
            this.AddAchievement(ACHIEVEMENT_BEAT_GENIE, "ANDROID_ACHIEVEMENT_ID_BEAT_GENIE");
            this.AddAchievement(ACHIEVEMENT_BEAT_DRAGON, "ANDROID_ACHIEVEMENT_ID_BEAT_DRAGON");
            this.AddAchievement(ACHIEVEMENT_BEAT_GHOSTKING, "ANDROID_ACHIEVEMENT_ID_BEAT_GHOSTKING");
            this.AddAchievement(ACHIEVEMENT_BEAT_LLAMATAUR, "ANDROID_ACHIEVEMENT_ID_BEAT_LLAMATAUR");
            this.AddAchievement(ACHIEVEMENT_BEAT_LICH, "ANDROID_ACHIEVEMENT_ID_BEAT_LICH");
            this.AddAchievement(ACHIEVEMENT_WIN_MAGE, "ANDROID_ACHIEVEMENT_ID_WIN_MAGE");
            this.AddAchievement(ACHIEVEMENT_WIN_PRIEST, "ANDROID_ACHIEVEMENT_ID_WIN_PRIEST");
            this.AddAchievement(ACHIEVEMENT_WIN_ROGUE, "ANDROID_ACHIEVEMENT_ID_WIN_ROGUE");
            this.AddAchievement(ACHIEVEMENT_WIN_WARRIOR, "ANDROID_ACHIEVEMENT_ID_WIN_WARRIOR");
            this.AddAchievement(ACHIEVEMENT_WIN_NECROMANCER, "ANDROID_ACHIEVEMENT_ID_WIN_NECROMANCER");
            this.AddAchievement(ACHIEVEMENT_UNLOCK_CARD, "ANDROID_ACHIEVEMENT_ID_UNLOCK_CARD");
        }
    }

    /// <summary>
    /// Shares its achievement ids with Ios but sets its own leaderboard id.
    /// </summary>
    public class Local : SocialManager.Config
    {

        public Local()
        {
            this.LeaderboardId = "ABC";

            this.AddAchievement(ACHIEVEMENT_COMPLETE_TUTORIAL, "complete_tutorial");
            this.AddAchievement(ACHIEVEMENT_BEAT_WITCH, "beat_witch");
            this.AddAchievement(ACHIEVEMENT_BEAT_TREANT, "beat_treant");
            this.AddAchievement(ACHIEVEMENT_BEAT_GENIE, "beat_genie");
            this.AddAchievement(ACHIEVEMENT_BEAT_DRAGON, "beat_dragon");
            this.AddAchievement(ACHIEVEMENT_BEAT_GHOSTKING, "beat_ghostking");
            this.AddAchievement(ACHIEVEMENT_BEAT_LLAMATAUR, "beat_llamataur");
            this.AddAchievement(ACHIEVEMENT_BEAT_LICH, "beat_lich");
            this.AddAchievement(ACHIEVEMENT_WIN_MAGE, "win_mage");
            this.AddAchievement(ACHIEVEMENT_WIN_PRIEST, "win_priest");
            this.AddAchievement(ACHIEVEMENT_WIN_ROGUE, "win_rogue");
            this.AddAchievement(ACHIEVEMENT_WIN_WARRIOR, "win_warrior");
            this.AddAchievement(ACHIEVEMENT_WIN_NECROMANCER, "win_necromancer");
            this.AddAchievement(ACHIEVEMENT_UNLOCK_CARD, "unlock_card");
        }
    }

    /// <summary>
    /// These are internal keys, the same on every platform. Code matches achievements by passing
    /// one of them to GetAchievementId, so a key changed here must stay registered in every config
    /// above. The nested constructors can read them because Config's static fields are initialized
    /// before those fields are first used.
    /// </summary>
    public static readonly string ACHIEVEMENT_COMPLETE_TUTORIAL = "complete_tutorial";
    public static readonly string ACHIEVEMENT_BEAT_WITCH = "witch";
    public static readonly string ACHIEVEMENT_BEAT_TREANT = "treant";
    public static readonly string ACHIEVEMENT_BEAT_GHOSTKING = "ghostking";
    public static readonly string ACHIEVEMENT_BEAT_LLAMATAUR = "llamataur";
    public static readonly string ACHIEVEMENT_BEAT_DRAGON = "dragon";
    public static readonly string ACHIEVEMENT_BEAT_GENIE = "genie";
    public static readonly string ACHIEVEMENT_BEAT_LICH = "lich";
    /// <summary>
    /// The WIN_ keys are the class names themselves, such as "warrior"; in the Ios and Local
    /// configs they map to ids with a win_ prefix.
    /// </summary>
    public static readonly string ACHIEVEMENT_WIN_WARRIOR = "warrior";
    public static readonly string ACHIEVEMENT_WIN_ROGUE = "rogue";
    public static readonly string ACHIEVEMENT_WIN_MAGE = "mage";
    public static readonly string ACHIEVEMENT_WIN_PRIEST = "priest";
    public static readonly string ACHIEVEMENT_WIN_NECROMANCER = "necromancer";
    public static readonly string ACHIEVEMENT_UNLOCK_CARD = "unlock_card";
}
