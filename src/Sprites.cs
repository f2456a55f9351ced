/*
 * Collects the resource paths of the game's sprites and prefabs as static readonly strings built
 * from a few folder prefixes, plus two string arrays and two format templates. Most card icons
 * join ABILITY_ICON_PATH with a file name, but several constants use a different prefix or none at
 * all, and some distinct names share one file. SpriteById lets callers go from a text id to one of
 * these paths by reflecting over the class's own public fields, so a field's name is also its
 * lookup key.
 */
using System;

public class Sprites {
    /// <summary>
    /// Prefix fields must stay above the fields that concatenate them: static initializers run in
    /// textual order, and a prefix not yet set is null, which C# string concatenation treats as
    /// empty, leaving only the bare file name.
    /// </summary>
    public static readonly string PREFAB_UI_PATH  = "prefabs/ui/";
    public static readonly string ABILITY_ICON_PATH  = "sprites/abilities/";
    public static readonly string CHARACTER_UI_PATH = "sprites/characters/";
    public static readonly string UI_SPRITE_PATH = "sprites/ui/";
    /// <summary>
    /// These four prefixes are all the same "sprites/" root, while UI_SPRITE_PATH is "sprites/ui/",
    /// so the two UI prefixes are not interchangeable.
    /// </summary>
    public static readonly string MONSTER_SPRITE_PATH = "sprites/";
    public static readonly string CARD_SPRITE_PATH = "sprites/";
    public static readonly string BIOME_PATH = "sprites/";
    public static readonly string UI_PATH = "sprites/";

    /// <summary>
    /// Three coin paths at indices 0 to 2; SpriteById cannot hand out this array, since its
    /// as-string cast gives null for array fields.
    /// </summary>
    public static readonly string[] COIN_SPRITES = { UI_SPRITE_PATH + "coin1", UI_SPRITE_PATH + "coin2", UI_SPRITE_PATH + "coin3" };

    /// <summary>
    /// CARD_BACK_PREFAB starts at ui/ with neither the sprites/ nor the prefabs/ root, unlike
    /// PREFAB_UI_PATH above.
    /// </summary>
    public static readonly string CARD_BACK_PREFAB = "ui/cardBack";

    /// <summary>
    /// CARD_BACK and CARD_BACKGROUND are different files, one under sprites/ui/ and the other
    /// directly under sprites/.
    /// </summary>
    public static readonly string CARD_BACK = "sprites/ui/ability_card";
    public static readonly string CARD_BACKGROUND = "sprites/card_back";

    /// <summary>
    /// Most card icons are "sprites/abilities/" plus a lowercase file name that need not match the
    /// constant's name, e.g. CARD_SLASH is "sprites/abilities/sword".
    /// </summary>
    public static readonly string CARD_BLOCK = ABILITY_ICON_PATH + "block";
    public static readonly string CARD_KICK = ABILITY_ICON_PATH + "kick";
    public static readonly string CARD_TRIDENT = ABILITY_ICON_PATH + "trident";
    public static readonly string CARD_SHAKEITOFF = ABILITY_ICON_PATH + "shakeitoff";
    public static readonly string CARD_SHADES = ABILITY_ICON_PATH + "shades";
    public static readonly string CARD_MININGPICK = ABILITY_ICON_PATH + "miningpick";
    public static readonly string CARD_ARTIFACTCOLLECTOR = ABILITY_ICON_PATH + "artifactcollector";
    public static readonly string CARD_DEFENSIVESTANCE = ABILITY_ICON_PATH + "defensivestance";
    public static readonly string CARD_SWIGOGROG = ABILITY_ICON_PATH + "swigogrog";
    public static readonly string CARD_BULLHORNS = ABILITY_ICON_PATH + "bullhorns";
    public static readonly string CARD_WARMBLOODED = ABILITY_ICON_PATH + "warmblooded";
    public static readonly string CARD_SKULLBASH = ABILITY_ICON_PATH + "skullbash";
    public static readonly string CARD_STAB = ABILITY_ICON_PATH + "stab";
    public static readonly string CARD_CHAR = ABILITY_ICON_PATH + "char";
    public static readonly string CARD_SCORCH = ABILITY_ICON_PATH + "scorch";
    public static readonly string CARD_DISPEL = ABILITY_ICON_PATH + "dispel";
    public static readonly string CARD_DEVOURMAGIC = ABILITY_ICON_PATH + "devourmagic";
    public static readonly string CARD_DIGTREASURE = ABILITY_ICON_PATH + "digtreasure";
    public static readonly string CARD_MAGEHUNTER = ABILITY_ICON_PATH + "magehunter";
    public static readonly string CARD_SLAM = ABILITY_ICON_PATH + "slam";
    /// <summary>
    /// CARD_SLASH and CARD_SWORD resolve to the same sword icon, as do CARD_POISON_DAGGER and
    /// CARD_CURSE with curse; editing one of a pair changes only that constant.
    /// </summary>
    public static readonly string CARD_SLASH = ABILITY_ICON_PATH + "sword";
    public static readonly string CARD_POISON_DAGGER = ABILITY_ICON_PATH + "curse";
    public static readonly string CARD_HOLY_STRIKE = ABILITY_ICON_PATH + "holystrike";
    public static readonly string CARD_IRON_SKIN = ABILITY_ICON_PATH + "ironskin";
    public static readonly string CARD_HAMSTRING = ABILITY_ICON_PATH + "hamstring";
    public static readonly string CARD_BACKSTAB = ABILITY_ICON_PATH + "backstab";
    public static readonly string CARD_RECKLESS_STRIKE = ABILITY_ICON_PATH + "recklessstrike";
    public static readonly string CARD_DODGE = ABILITY_ICON_PATH + "dodge";
    /// <summary>
    /// CARD_PIERCING_STRIKE uses CARD_SPRITE_PATH, so it is "sprites/piercingstrike" outside the
    /// abilities folder; CARD_BLEEDING and CARD_FORCE_OF_WILL below do the same.
    /// </summary>
    public static readonly string CARD_PIERCING_STRIKE = CARD_SPRITE_PATH + "piercingstrike";
    public static readonly string CARD_MEDITATE = ABILITY_ICON_PATH + "meditate";
    public static readonly string CARD_FIREBALL = ABILITY_ICON_PATH + "fireball";
    public static readonly string CARD_EVISCERATE = ABILITY_ICON_PATH + "eviscerate";
    public static readonly string CARD_SWORD = ABILITY_ICON_PATH + "sword";
    public static readonly string CARD_STAFF = ABILITY_ICON_PATH + "staff";
    public static readonly string CARD_MIGHTY_SWING = ABILITY_ICON_PATH + "fist";
    public static readonly string CARD_BITE = ABILITY_ICON_PATH + "bite";
    public static readonly string CARD_BLEEDING = CARD_SPRITE_PATH + "blood";
    public static readonly string CARD_POUNCE = ABILITY_ICON_PATH + "pounce";
    public static readonly string CARD_CLAW = ABILITY_ICON_PATH + "claw";
    public static readonly string CARD_QUICKNESS = ABILITY_ICON_PATH + "quickness";
    public static readonly string CARD_CHARGE = ABILITY_ICON_PATH + "charge";
    public static readonly string CARD_BESERK = ABILITY_ICON_PATH + "beserk";
    public static readonly string CARD_RUPTURE = ABILITY_ICON_PATH + "rupture";
    /// <summary>
    /// CARD_FORCE_OF_WILL is "sprites/forceofwill" whereas CARD_MINDSEYE further down is
    /// "sprites/abilities/forceofwill"; one file name, two different folders.
    /// </summary>
    public static readonly string CARD_FORCE_OF_WILL = CARD_SPRITE_PATH + "forceofwill";
    public static readonly string CARD_QUICKCAST = ABILITY_ICON_PATH + "quickcast";
    public static readonly string CARD_WINTER_WINDS = ABILITY_ICON_PATH + "winterwinds";
    public static readonly string CARD_ICE_BOLT = ABILITY_ICON_PATH + "icebolt";
    public static readonly string CARD_SHATTER = ABILITY_ICON_PATH + "shatter";
    public static readonly string CARD_HEX = ABILITY_ICON_PATH + "hex";
    public static readonly string CARD_WITCHSBREW = ABILITY_ICON_PATH + "witchsbrew";
    public static readonly string CARD_CURSE = ABILITY_ICON_PATH + "curse";
    public static readonly string CARD_BRAMBLES_FORTITUTDE = ABILITY_ICON_PATH + "bramblesfortitude";
    public static readonly string CARD_HEAL = ABILITY_ICON_PATH + "heal";
    public static readonly string CARD_SMITE = ABILITY_ICON_PATH + "smite";
    public static readonly string CARD_ENCHANTWEAPON = ABILITY_ICON_PATH + "enchantweapon";
    public static readonly string CARD_FIRESHIELD = ABILITY_ICON_PATH + "fireshield";
    public static readonly string CARD_FEAR_THE_REAPER = ABILITY_ICON_PATH + "reap";
    public static readonly string CARD_ICY_TOUCH = ABILITY_ICON_PATH + "ghost";
    public static readonly string CARD_BATTLE_STANCE = ABILITY_ICON_PATH + "battlestance";
    /// <summary>
    /// CARD_OBSERVE and CARD_BLINDINGLIGHT further down both use mysteriouseye.
    /// </summary>
    public static readonly string CARD_OBSERVE = ABILITY_ICON_PATH + "mysteriouseye";
    public static readonly string CARD_MAGICDANCE = ABILITY_ICON_PATH + "manasurge";
    public static readonly string CARD_SHADOWBURN = ABILITY_ICON_PATH + "shadowburn";
    public static readonly string CARD_SPIDERBITE = ABILITY_ICON_PATH + "spiderbite";
    public static readonly string CARD_MISCHIEVOUS_SPIDER = ABILITY_ICON_PATH + "mischievous_spider";
    public static readonly string CARD_GREATERHEAL = ABILITY_ICON_PATH + "greaterheal";
    public static readonly string CARD_MANASHIELD = ABILITY_ICON_PATH + "manashield";
    public static readonly string CARD_LIGHTNINGSTORM = ABILITY_ICON_PATH + "lightningstorm";
    public static readonly string CARD_BLINDINGLIGHT = ABILITY_ICON_PATH + "mysteriouseye";
    public static readonly string CARD_OVERGROWTH = ABILITY_ICON_PATH + "overgrowth";
    public static readonly string CARD_ENTANGLING_ROOTS = ABILITY_ICON_PATH + "entanglingroots";
    public static readonly string CARD_REGENERATE = ABILITY_ICON_PATH + "lifesblessing";
    public static readonly string CARD_TAKEFLIGHT = ABILITY_ICON_PATH + "takeflight";
    public static readonly string CARD_TOUGHHIDE = ABILITY_ICON_PATH + "toughhide";
    public static readonly string CARD_DRAGONBREATH = ABILITY_ICON_PATH + "searingflame";
    public static readonly string CARD_HEMORRHAGE = ABILITY_ICON_PATH + "hemorrhage";
    public static readonly string CARD_TAUNT = ABILITY_ICON_PATH + "taunt";
    public static readonly string CARD_DAGGER = ABILITY_ICON_PATH + "dagger";
    public static readonly string CARD_ARMOR = ABILITY_ICON_PATH + "armor";
    public static readonly string CARD_MINDSEYE = ABILITY_ICON_PATH + "forceofwill";
    /// <summary>
    /// CARD_HEARTY reuses the block icon that CARD_BLOCK also names.
    /// </summary>
    public static readonly string CARD_HEARTY = ABILITY_ICON_PATH + "block";
    public static readonly string CARD_TRAMPLE = ABILITY_ICON_PATH + "trample";
    public static readonly string CARD_MACE = ABILITY_ICON_PATH + "mace";
    public static readonly string CARD_NEXUS_ENERGY = ABILITY_ICON_PATH + "nexusenergy";
    public static readonly string CARD_NUCLEAR = ABILITY_ICON_PATH + "nuclear";
    public static readonly string CARD_METEORFALL = ABILITY_ICON_PATH + "meteorfall";
    public static readonly string CARD_RITUAL = ABILITY_ICON_PATH + "ritual";
    public static readonly string CARD_REJUVENATE = ABILITY_ICON_PATH + "rejuvenate";
    public static readonly string CARD_BLESSING = ABILITY_ICON_PATH + "blessing";
    public static readonly string CARD_POTION = ABILITY_ICON_PATH + "potion";
    public static readonly string CARD_HELM = ABILITY_ICON_PATH + "helm";
    /// <summary>
    /// CARD_SKELETON and CARD_SUMMON_SKELETON are two names for one raise_dead path.
    /// </summary>
    public static readonly string CARD_SKELETON = ABILITY_ICON_PATH + "raise_dead";
    public static readonly string CARD_SUMMON_SKELETON = ABILITY_ICON_PATH + "raise_dead";
    public static readonly string CARD_BLOOD_MAGIC = ABILITY_ICON_PATH + "blood_magic";
    public static readonly string CARD_BONE_ARMOR = ABILITY_ICON_PATH + "bone_armor";
    public static readonly string CARD_DEVOUR = ABILITY_ICON_PATH + "devouer";
    public static readonly string CARD_SCYTHE = ABILITY_ICON_PATH + "scythe";
    public static readonly string CARD_HARVEST = ABILITY_ICON_PATH + "harvest";
    public static readonly string CARD_BONE_SPEAR = ABILITY_ICON_PATH + "bone_spear";
    public static readonly string CARD_KRIS = ABILITY_ICON_PATH + "kris";
    public static readonly string CARD_ACID_TRAP = ABILITY_ICON_PATH + "blood_pool";
    public static readonly string CARD_WRAITH = ABILITY_ICON_PATH + "spectre";
    public static readonly string CARD_DRAIN_LIFE = ABILITY_ICON_PATH + "weaken";
    public static readonly string CARD_INTIMIDATE = ABILITY_ICON_PATH + "goddessfury";
    public static readonly string CARD_TOMBSTONE = ABILITY_ICON_PATH + "tombstone";
    public static readonly string CARD_DISINTEGRATE = ABILITY_ICON_PATH + "disintegrate";
    public static readonly string CARD_MULDORFS_TOME = ABILITY_ICON_PATH + "muldorfs_tome";
    public static readonly string CARD_GOLEM = ABILITY_ICON_PATH + "raise_golem";
    public static readonly string CARD_OVERPOWER = ABILITY_ICON_PATH + "overpower";
    public static readonly string CARD_GUTPUNCH = ABILITY_ICON_PATH + "gutpunch";
    public static readonly string CARD_SOULLINK = ABILITY_ICON_PATH + "soullink";
    public static readonly string CARD_FLASHEAL = ABILITY_ICON_PATH + "flashheal";
    public static readonly string CARD_PIRATEBOOTS = ABILITY_ICON_PATH + "pirateboots";
    public static readonly string CARD_FEAR = ABILITY_ICON_PATH + "fear";
    public static readonly string CARD_MASTER_SUMMONER = ABILITY_ICON_PATH + "master_summoner";
    public static readonly string CARD_SKELETON_PARTY = ABILITY_ICON_PATH + "skeleton_party";
    public static readonly string CARD_PUPPET_MASTER = ABILITY_ICON_PATH + "puppet_master";
    public static readonly string CARD_KRUMIT = ABILITY_ICON_PATH + "krumit";
    /// <summary>
    /// The capital S in krumits_Signet_ring stays as written, since SpriteById uppercases only the
    /// id it searches for, never the path it returns.
    /// </summary>
    public static readonly string CARD_KRUMITS_SIGNET_RING = ABILITY_ICON_PATH + "krumits_Signet_ring";
    /// <summary>
    /// LASTSTANDPOWER, MANAFOUNTAIN, ADRENALINERUSH and TAILWHIP hold bare file names with no
    /// folder prefix, so SpriteById("tailwhip") returns just "tailwhip".
    /// </summary>
    public static readonly string LASTSTANDPOWER = "laststandpower";
    public static readonly string MANAFOUNTAIN = "manafountain";
    public static readonly string ADRENALINERUSH = "adrenalinerush";
    public static readonly string CARD_ARCANEBARRAGE = ABILITY_ICON_PATH + "arcanebarrage";
    public static readonly string CARD_INFERNO = ABILITY_ICON_PATH + "inferno";
    public static readonly string CARD_ZAP = ABILITY_ICON_PATH + "zap";
    public static readonly string TAILWHIP = "tailwhip";
    /// <summary>
    /// BURNINGBLOOD has the abilities prefix but no CARD_ in its name, so its SpriteById id is
    /// burningblood.
    /// </summary>
    public static readonly string BURNINGBLOOD = ABILITY_ICON_PATH + "burningblood";

    /// <summary>
    /// Encounter icons also live mostly in the abilities folder; ENCOUNTER_BIOME_SELECTION alone
    /// uses CARD_SPRITE_PATH and is "sprites/biome".
    /// </summary>
    public static readonly string ENCOUNTER_SHOP = ABILITY_ICON_PATH + "shop";
    public static readonly string ENCOUNTER_TEMPLE = ABILITY_ICON_PATH + "temple";
    public static readonly string ENCOUNTER_POTION = ABILITY_ICON_PATH + "campfire";
    public static readonly string ENCOUNTER_COIN = ABILITY_ICON_PATH + "gold_bag";
    public static readonly string ENCOUNTER_TRAIN = ABILITY_ICON_PATH + "train";
    public static readonly string ENCOUNTER_BIOME_SELECTION = CARD_SPRITE_PATH + "biome";
    public static readonly string ENCOUNTER_TREASURE = ABILITY_ICON_PATH + "treasure";
    public static readonly string ENCOUNTER_MONSTER = ABILITY_ICON_PATH + "monster";
    public static readonly string ENCOUNTER_FORTUNE = ABILITY_ICON_PATH + "choice";
    public static readonly string ENCOUNTER_BLACKSMITH = ABILITY_ICON_PATH + "blacksmith";
    public static readonly string ENCOUNTER_QUEST = ABILITY_ICON_PATH + "letter";

    /// <summary>
    /// These three use CARD_SPRITE_PATH and so sit directly under sprites/, e.g.
    /// "sprites/mana_icon".
    /// </summary>
    public static readonly string MANA_ICON = CARD_SPRITE_PATH + "mana_icon";
    public static readonly string XP_BUBBLE = CARD_SPRITE_PATH + "xp_bubble";
    public static readonly string GOLD_BUBBLE = CARD_SPRITE_PATH + "gold_bubble";

    /// <summary>
    /// Built from UI_PATH, so ACCEPT_BUTTON is "sprites/approve_button", not a path in the
    /// sprites/ui/ folder.
    /// </summary>
    public static readonly string ACCEPT_BUTTON = UI_PATH + "approve_button";
    public static readonly string REJECT_BUTTON = UI_PATH + "decline_button";

    /// <summary>
    /// Composite format templates: string.Format(SMALL_PORTRAIT_PATH, "x") gives
    /// "sprites/x_portrait_small"; SpriteById returns the template with {0} still in it.
    /// </summary>
    public static readonly string SMALL_PORTRAIT_PATH = UI_PATH + "{0}_portrait_small";
    public static readonly string FULL_PORTRAIT_PATH = UI_PATH + "{0}_portrait_full";

    /// <summary>
    /// The shields use UI_PATH (sprites/) while the stickers below use UI_SPRITE_PATH
    /// (sprites/ui/).
    /// </summary>
    public static readonly string RED_SHIELD = UI_PATH + "red_shield";
    public static readonly string PURPLE_SHIELD = UI_PATH + "purple_shield";
    public static readonly string YELLOW_SHIELD = UI_PATH + "yellow_shield";
    public static readonly string GREEN_SHIELD = UI_PATH + "green_shield";

    public static readonly string STICKER_RED = UI_SPRITE_PATH + "sticker_red";
    public static readonly string STICKER_BLUE = UI_SPRITE_PATH + "sticker_blue";
    public static readonly string STICKER_GREEN = UI_SPRITE_PATH + "sticker_green";
    public static readonly string STICKER_PURPLE = UI_SPRITE_PATH + "sticker_purple";
    public static readonly string STICKER_GRAY = UI_SPRITE_PATH + "sticker_gray";
    public static readonly string STICKER_YELLOW = UI_SPRITE_PATH + "sticker_yellow";

    /// <summary>
    /// HEALTH and STAMINA take icons from the abilities folder, STAMINA from a file named
    /// endurance; GEM is "sprites/ui/crystal".
    /// </summary>
    public static readonly string HEALTH = ABILITY_ICON_PATH + "health";
    public static readonly string STAMINA = ABILITY_ICON_PATH + "endurance";
    public static readonly string GEM = UI_SPRITE_PATH + "crystal";

    /// <summary>
    /// CHARACTER_BEAR is the only field built from CHARACTER_UI_PATH.
    /// </summary>
    public static readonly string CHARACTER_BEAR = CHARACTER_UI_PATH + "bearwarrior";

    /// <summary>
    /// Six paths, demon_badge0 to demon_badge5, at indices 0 to 5, so an index maps to the file
    /// with the same digit; an index of 6 or more throws IndexOutOfRangeException.
    /// </summary>
    public static readonly string[] DEMON_BADGES = { UI_SPRITE_PATH + "demon_badge0", UI_SPRITE_PATH + "demon_badge1", UI_SPRITE_PATH + "demon_badge2", UI_SPRITE_PATH + "demon_badge3", UI_SPRITE_PATH + "demon_badge4", UI_SPRITE_PATH + "demon_badge5" };

    /// <summary>
    /// Finds a path by field name: the id is uppercased and passed to Type.GetField, which by
    /// default matches public fields case-sensitively, and the static value is read with a null
    /// target. Since every field name is already uppercase, any casing of the id works: "card_heal"
    /// becomes "CARD_HEAL" and returns "sprites/abilities/heal", while "heal" matches no field and
    /// returns null.
    /// </summary>
    public static string SpriteById(string id) {
        // The invariant culture turns the letter i into "I" under every current culture.
        id = id.ToUpperInvariant();
        Type spriteType = typeof(Sprites);
        var field = spriteType.GetField(id);
        if (field != null) {
            // The as cast yields null for the two array fields, so the ids coin_sprites and
            // demon_badges give null just like an unknown id.
            return field.GetValue(null) as string;
        }

        // Null means the id names no public field; callers cannot tell this apart from an array
        // field.
        return null;
    }
}
