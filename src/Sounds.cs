/*
 * Holds the audio identifiers the game refers to as plain strings: two FMOD Studio VCA paths,
 * resource-style paths for the intro and background songs, and a long list of FMOD event paths
 * grouped by folder into bear, card, UI, ambience and combat sounds. All members are public static
 * and not readonly, so any code may read them directly and may also reassign them at runtime. The
 * one method maps a damage type onto one of the combat event paths, so callers can pick a sound
 * from the damage type alone.
 */
using UnityEngine;
using FMODUnity;
using FMOD.Studio;

public class Sounds {
    /// <summary>
    /// Both VCA strings use FMOD Studio's vca:/ path form rather than event:/, one naming the
    /// sound-effect group and one the music group.
    /// </summary>
    public static string SFX_VCA = "vca:/SFX";
    public static string MUSIC_VCA = "vca:/Music";

    /// <summary>
    /// The music paths have no event:/ prefix, unlike every [EventRef] field below, so they are not
    /// in event path form; the intro song is kept apart from the SONGS array of four.
    /// </summary>
    public static string INTRO_SONG = "sounds/music/intro";
    public static string[] SONGS = { "sounds/music/Ambient", "sounds/music/Ambient2", "sounds/music/Slow", "sounds/music/walking_theme" };

    /// <summary>
    /// [EventRef] is the FMOD for Unity attribute for event path strings; every field carrying it
    /// holds one full event:/ path whose folder part (BEAR, CARD, UI, AMBIENCE or COMBAT) groups
    /// it.
    /// </summary>
    [EventRef]
    public static string BEAR_BIOME_PICK = "event:/SFX/BEAR/BEAR_BIOME_PICK";

    [EventRef]
    public static string BEAR_BIOME_START = "event:/SFX/BEAR/BEAR_BIOME_START";

    [EventRef]
    public static string BEAR_GRAB_AND_SLIDE_CARDS = "event:/SFX/BEAR/BEAR_GRAB_AND_SLIDE_CARDS";

    [EventRef]
    public static string BEAR_MAIN_MENU = "event:/SFX/BEAR/BEAR_MAIN_MENU";

    [EventRef]
    public static string BEAR_MAP_SLAM = "event:/SFX/BEAR/BEAR_MAP_SLAM";

    [EventRef]
    public static string BEAR_PRE_SWIPE = "event:/SFX/BEAR/BEAR_PRE_SWIPE";

    [EventRef]
    public static string CARD_DROP_CHARACTER_SELECT = "event:/SFX/CARD/CARD_DROP_CHARACTER_SELECT";

    [EventRef]
    public static string FLIP_CARD = "event:/SFX/CARD/FLIP_CARD";

    [EventRef]
    public static string CARD_PLAY = "event:/SFX/CARD/CARD_PLAY";

    [EventRef]
    public static string SKIP_CARD = "event:/SFX/CARD/SKIP_CARD";

    [EventRef]
    public static string CHOICE_LEFT = "event:/SFX/CARD/CHOICE_LEFT";

    [EventRef]
    public static string CHOICE_RIGHT = "event:/SFX/CARD/CHOICE_RIGHT";

    [EventRef]
    public static string CHOICE_FINISH = "event:/SFX/CARD/CHOICE_FINISH";

    [EventRef]
    public static string CARD_DECK_RESHUFFLE = "event:/SFX/CARD/CARD_DECK_RESHUFFLE";

    [EventRef]
    public static string SLAM_CARD = "event:/SFX/CARD/SLAM_CARD";

    [EventRef]
    public static string LEVEL_UP = "event:/SFX/UI/LEVEL_UP";

    [EventRef]
    public static string FLEE = "event:/SFX/UI/FLEE";

    [EventRef]
    public static string LEVEL_UP_CHOOSE_CARD = "event:/SFX/UI/LEVEL_UP_CHOOSE_CARD";

    [EventRef]
    public static string COIN = "event:/SFX/UI/COIN";

    [EventRef]
    public static string COINS_APPEAR = "event:/SFX/UI/COINS_APPEAR";

    [EventRef]
    public static string ZENRATIA_LOGO = "event:/SFX/UI/ZENRATIA_LOGO";

    /// <summary>
    /// ACCEPT and BUTTON_CLICK hold the same CLICK event path, and REJECT reuses the CHOICE_FINISH
    /// path, so changing one of these strings does not change its twin.
    /// </summary>
    [EventRef]
    public static string ACCEPT = "event:/SFX/UI/CLICK";

    [EventRef]
    public static string REJECT = "event:/SFX/CARD/CHOICE_FINISH";

    [EventRef]
    public static string BUTTON_CLICK = "event:/SFX/UI/CLICK";

    [EventRef]
    public static string BATTLE_VICTORY = "event:/SFX/UI/BATTLE_VICTORY";

    [EventRef]
    public static string WOOSH = "event:/SFX/UI/WOOSH";

    [EventRef]
    public static string SLIDE_DECK = "event:/SFX/UI/SLIDE_DECK";

    [EventRef]
    public static string ERROR = "event:/SFX/UI/ERROR";

    [EventRef]
    public static string ANVIL = "event:/SFX/UI/ANVIL";

    [EventRef]
    public static string TEXT_BUBBLE = "event:/SFX/UI/TEXT_BUBBLE";

    [EventRef]
    public static string DECK_CLOSE = "event:/SFX/UI/DECK_CLOSE";

    [EventRef]
    public static string MENU_OPENING = "event:/SFX/UI/MENU_OPENING";

    [EventRef]
    public static string DECK_OPEN = "event:/SFX/UI/DECK_OPEN";

    [EventRef]
    public static string ENEMY_APPEARS = "event:/SFX/UI/ENEMY_APPEARS";

    [EventRef]
    public static string EXP_GET = "event:/SFX/UI/EXP_GET";

    [EventRef]
    public static string HAPPY_EMOJI = "event:/SFX/UI/HAPPY_EMOJI";

    [EventRef]
    public static string NUKE_BEER = "event:/SFX/UI/NUKE_BEER";

    [EventRef]
    public static string DECISION_ENCOUNTER = "event:/SFX/UI/DECISION_ENCOUNTER";

    [EventRef]
    public static string GAME_VICTORY = "event:/SFX/UI/GAME_VICTORY";

    [EventRef]
    public static string BOSS_APPEARS = "event:/SFX/UI/BOSS_APPEARS";

    [EventRef]
    public static string LICH_APPEARS = "event:/SFX/UI/LICH_APPEARS";

    [EventRef]
    public static string GEM_COLLECTING = "event:/SFX/UI/GEM_COLLECTING";

    [EventRef]
    public static string DEFEAT = "event:/SFX/UI/DEFEAT";

    [EventRef]
    public static string HERO_DEATH = "event:/SFX/UI/HERO_DEATH";

    [EventRef]
    public static string FIGHT_START = "event:/SFX/UI/FIGHT_START";

    [EventRef]
    public static string CARD_DISCARD = "event:/SFX/UI/CARD_DISCARD";

    [EventRef]
    public static string RECAP_OPEN = "event:/SFX/UI/RECAP_OPEN";

    [EventRef]
    public static string RECAP_CLOSE = "event:/SFX/UI/RECAP_CLOSE";

    [EventRef]
    public static string CHEST_OPEN = "event:/SFX/UI/CHEST_OPEN";

    [EventRef]
    public static string CHEST_CLOSE = "event:/SFX/UI/CHEST_CLOSE";

    [EventRef]
    public static string CHEST_TAP_1 = "event:/SFX/UI/CHEST_TAP_1";

    [EventRef]
    public static string CHEST_TAP_2 = "event:/SFX/UI/CHEST_TAP_2";

    /// <summary>
    /// AMBIENCE_CROWD is the only event here from the AMBIENCE folder.
    /// </summary>
    [EventRef]
    public static string AMBIENCE_CROWD = "event:/SFX/AMBIENCE/AMBIENCE_CROWD";

    [EventRef]
    public static string COMPASS_TICK = "event:/SFX/UI/COMPASS_TICK";

    [EventRef]
    public static string BOSS_NEAR = "event:/SFX/UI/BOSS_NEAR";

    /// <summary>
    /// DEFAULT_ABILITY_SOUND holds the same path as COMBAT_ATTACK_BLADE, so the fallback in
    /// DamageTypeToSound currently plays the blade attack; they are separate fields, so reassigning
    /// one leaves the other as it is.
    /// </summary>
    [EventRef]
    public static string DEFAULT_ABILITY_SOUND = "event:/SFX/COMBAT/COMBAT_ATTACK_BLADE";

    [EventRef]
    public static string COMBAT_ANIMALISTIC = "event:/SFX/COMBAT/COMBAT_ANIMALISTIC";

    [EventRef]
    public static string COMBAT_SPELL_METEORFALL = "event:/SFX/COMBAT/COMBAT_SPELL_METEORFALL";

    [EventRef]
    public static string COMBAT_SPELL_DOOM = "event:/SFX/COMBAT/COMBAT_SPELL_DOOM";

    [EventRef]
    public static string COMBAT_SPELL_HEX = "event:/SFX/COMBAT/COMBAT_SPELL_HEX";

    [EventRef]
    public static string COMBAT_POTION = "event:/SFX/COMBAT/COMBAT_POTION";

    [EventRef]
    public static string COMBAT_ATTACK_BLADE = "event:/SFX/COMBAT/COMBAT_ATTACK_BLADE";

    [EventRef]
    public static string COMBAT_BLUNT = "event:/SFX/COMBAT/COMBAT_BLUNT";

    [EventRef]
    public static string COMBAT_BUFF_NEUTRAL = "event:/SFX/COMBAT/COMBAT_BUFF_NEUTRAL";

    [EventRef]
    public static string COMBAT_BUFF_OFFENSIVE = "event:/SFX/COMBAT/COMBAT_BUFF_OFFENSIVE";

    [EventRef]
    public static string COMBAT_BUFF_DEFENSIVE = "event:/SFX/COMBAT/COMBAT_BUFF_DEFENSIVE";

    [EventRef]
    public static string COMBAT_DEBUFF_NO_DAMAGE = "event:/SFX/COMBAT/COMBAT_DEBUFF_NO_DAMAGE";

    [EventRef]
    public static string COMBAT_DEBUFF_WITH_DAMAGE = "event:/SFX/COMBAT/COMBAT_DEBUFF_WITH_DAMAGE";

    [EventRef]
    public static string COMBAT_EQUIP_ITEM = "event:/SFX/COMBAT/COMBAT_EQUIP_ITEM";

    [EventRef]
    public static string COMBAT_IMMUNE = "event:/SFX/COMBAT/COMBAT_IMMUNE";

    [EventRef]
    public static string COMBAT_REJUVENATE = "event:/SFX/COMBAT/COMBAT_REJUVENATE";

    [EventRef]
    public static string COMBAT_SELF_DAMAGE = "event:/SFX/COMBAT/COMBAT_SELF_DAMAGE";

    [EventRef]
    public static string COMBAT_SPELL_FIRE = "event:/SFX/COMBAT/COMBAT_SPELL_FIRE";

    [EventRef]
    public static string COMBAT_SPELL_ICE= "event:/SFX/COMBAT/COMBAT_SPELL_ICE";

    [EventRef]
    public static string COMBAT_SPELL_ELECTRICITY = "event:/SFX/COMBAT/COMBAT_SPELL_ELECTRICITY";

    [EventRef]
    public static string COMBAT_HEAL = "event:/SFX/COMBAT/COMBAT_HEAL";

    [EventRef]
    public static string COMBAT_MEDITATE = "event:/SFX/COMBAT/COMBAT_MEDITATE";

    [EventRef]
    public static string COMBAT_NEXT_TURN = "event:/SFX/COMBAT/COMBAT_NEXT_TURN";

    [EventRef]
    public static string COMBAT_SPELL_DARK = "event:/SFX/COMBAT/COMBAT_SPELL_DARK";

    [EventRef]
    public static string COMBAT_DODGE = "event:/SFX/COMBAT/COMBAT_DODGE";

    /// <summary>
    /// Picks an event path by switching on the damage type; the fields are read at call time, so if
    /// one has been reassigned at runtime, its new value is what gets returned.
    /// </summary>
    public static string DamageTypeToSound(DamageType damageType) {
        switch (damageType) {
            // Light damage borrows the healing event rather than having a spell event of its own.
            case DamageType.Light:
                return COMBAT_HEAL;
            case DamageType.Fire:
                return COMBAT_SPELL_FIRE;
            case DamageType.Ice:
                return COMBAT_SPELL_ICE;
            // Basic and Physical share the blade path; for example
            // DamageTypeToSound(DamageType.Physical) returns
            // "event:/SFX/COMBAT/COMBAT_ATTACK_BLADE".
            case DamageType.Basic:
                return COMBAT_ATTACK_BLADE;
            case DamageType.Physical:
                return COMBAT_ATTACK_BLADE;
            // Any other value, including an integer cast to DamageType with no named member, falls
            // back to DEFAULT_ABILITY_SOUND, which as initialised is again the blade path, so the
            // result is null only if that field was reassigned to null.
            default:
                return DEFAULT_ABILITY_SOUND;
        }
    }
}
