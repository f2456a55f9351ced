/*
 * Builds card definitions as AbilityData objects, one public static recipe method per card, and
 * maps a name string to its recipe by reflection. Each full recipe creates an AbilityData, or a
 * Spell that also gets Charges, creates an effect object, and calls that effect's Attach with the
 * card. It then fills in sounds, sprite, title, splash colour, cost and damage type and returns
 * the card. The class keeps no state, so every call hands back new card and effect objects that
 * belong to the caller. AbilityWithName derives a method name from its argument, so the public
 * method names act as the lookup keys.
 */
using UnityEngine;

/// <summary>
/// Declares no fields and no instance members, so nothing carries over from one recipe call to the
/// next and recipes may be called in any order. Renaming or removing a public static method changes
/// which names AbilityWithName can resolve, because lookup goes by method name and not by Title.
/// </summary>
public class AbilityFactory
{

	/// <summary>
	/// Physical card costing 4 with the blunt sound. As in most recipes here, PlaySound1 is written
	/// before Attach, while Sprite, Title, SplashColor, Cost and DamageType are written after it.
	/// When Attach runs, those later fields still hold whatever a fresh AbilityData starts with, so
	/// moving an assignment across the Attach call changes what the effect can see at that moment.
	/// </summary>
	public static AbilityData Kick()
	{
		AbilityData ability = new AbilityData();
		var kick = new Kick();
		ability.PlaySound1 = Sounds.COMBAT_BLUNT;
		// The effect object from the line above lives in a local variable only, so once this
		// method returns it stays reachable only through whatever links Attach made to the card.
		kick.Attach(ability);
		ability.Sprite = Sprites.CARD_KICK;
		ability.Title = Strings.CARD_KICK;
		ability.SplashColor = Colors.ABILITY_OFFENSE;
		ability.Cost = 4;
		ability.DamageType = DamageType.Physical;
		return ability;
	}

	/// <summary>
	/// Zero-cost card with no damage type, played with the boss-appears sound. It sets
	/// CanBeUpgraded to false and ShouldExcludeFromRandomizer to true; KrumitsSignetRing is the
	/// only other recipe here that sets both flags.
	/// </summary>
	public static AbilityData Krumit()
	{
		AbilityData ability = new AbilityData();
		var krumit = new Krumit();
		ability.PlaySound1 = Sounds.BOSS_APPEARS;
		krumit.Attach(ability);
		ability.Sprite = Sprites.CARD_KRUMIT;
		ability.Title = Strings.CARD_KRUMIT;
		ability.SplashColor = Colors.ABILITY_ICE;
		ability.Cost = 0;
		ability.DamageType = DamageType.None;
		ability.CanBeUpgraded = false;
		ability.ShouldExcludeFromRandomizer = true;
		return ability;
	}

	/// <summary>
	/// Defensive card costing 2 with no damage type. Its COMBAT_HEAL sound is also used by
	/// ArtifactCollector, DefensiveStance, WarmBlooded and several heals further down, so editing
	/// that sound constant changes all of them together.
	/// </summary>
	public static AbilityData ShakeItOff()
	{
		AbilityData ability = new AbilityData();
		var shakeItOff = new ShakeItOff();
		ability.PlaySound1 = Sounds.COMBAT_HEAL;
		shakeItOff.Attach(ability);
		ability.Sprite = Sprites.CARD_SHAKEITOFF;
		ability.Title = Strings.CARD_SHAKE_IT_OFF;
		ability.SplashColor = Colors.ABILITY_DEFENSIVE;
		ability.Cost = 2;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Same defensive shape as ShakeItOff at Cost 3. The two differ only in effect type, sprite,
	/// title and cost.
	/// </summary>
	public static AbilityData ArtifactCollector()
	{
		AbilityData ability = new AbilityData();
		var artifactCollector = new ArtifactCollector();
		ability.PlaySound1 = Sounds.COMBAT_HEAL;
		artifactCollector.Attach(ability);
		ability.Sprite = Sprites.CARD_ARTIFACTCOLLECTOR;
		ability.Title = Strings.CARD_ARTIFACT_COLLECTOR;
		ability.SplashColor = Colors.ABILITY_DEFENSIVE;
		ability.Cost = 3;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Defensive card at Cost 5, the highest Cost among the non-Spell cards given ABILITY_DEFENSIVE
	/// in this class.
	/// </summary>
	public static AbilityData DefensiveStance()
	{
		AbilityData ability = new AbilityData();
		var defensiveStance = new DefensiveStance();
		ability.PlaySound1 = Sounds.COMBAT_HEAL;
		defensiveStance.Attach(ability);
		ability.Sprite = Sprites.CARD_DEFENSIVESTANCE;
		ability.Title = Strings.CARD_DEFENSIVE_STANCE;
		ability.SplashColor = Colors.ABILITY_DEFENSIVE;
		ability.Cost = 5;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Utility card costing 5 that plays COMBAT_POTION as its main sound. Unlike the potion recipes
	/// further down, it keeps a Cost and sets neither CanBeUpgraded nor IsDestroyedOnUse.
	/// </summary>
	public static AbilityData SwigOGrog()
	{
		AbilityData ability = new AbilityData();
		var swigOGrog = new SwigOGrog();
		ability.PlaySound1 = Sounds.COMBAT_POTION;
		swigOGrog.Attach(ability);
		ability.Sprite = Sprites.CARD_SWIGOGROG;
		ability.Title = Strings.CARD_SWIGOGROG;
		ability.SplashColor = Colors.ABILITY_UTILITY;
		ability.Cost = 5;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Physical blunt attack costing 6, which ties with Jab for the highest Cost among the
	/// non-Spell cards built here.
	/// </summary>
	public static AbilityData SkullBash()
	{
		AbilityData ability = new AbilityData();
		var skullBash = new SkullBash();
		ability.PlaySound1 = Sounds.COMBAT_BLUNT;
		skullBash.Attach(ability);
		ability.Sprite = Sprites.CARD_SKULLBASH;
		ability.Title = Strings.CARD_SKULL_BASH;
		ability.SplashColor = Colors.ABILITY_OFFENSE;
		ability.Cost = 6;
		ability.DamageType = DamageType.Physical;
		return ability;
	}

	/// <summary>
	/// The method is WarmBlooded but the effect type is Warmblooded. AbilityWithName resolves
	/// against the method only: "Warm Blooded" keeps its capital W, loses its space, becomes
	/// "WarmBlooded" and matches this method.
	/// </summary>
	public static AbilityData WarmBlooded()
	{
		AbilityData ability = new AbilityData();
		var warmBlooded = new Warmblooded();
		ability.PlaySound1 = Sounds.COMBAT_HEAL;
		warmBlooded.Attach(ability);
		ability.Sprite = Sprites.CARD_WARMBLOODED;
		ability.Title = Strings.CARD_WARM_BLOODED;
		ability.SplashColor = Colors.ABILITY_FIRE;
		ability.Cost = 5;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Utility card costing 5. It plays the blunt sound, but its DamageType is None.
	/// </summary>
	public static AbilityData DigTreasure()
	{
		AbilityData ability = new AbilityData();
		var digTreasure = new DigTreasure();
		ability.PlaySound1 = Sounds.COMBAT_BLUNT;
		digTreasure.Attach(ability);
		ability.Sprite = Sprites.CARD_DIGTREASURE;
		ability.Title = Strings.CARD_DIG_TREASURE;
		ability.SplashColor = Colors.ABILITY_UTILITY;
		ability.Cost = 5;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Utility card costing 4 with the Dark damage type and the dark spell sound. It is built as a
	/// plain AbilityData, so it carries a Cost and no Charges.
	/// </summary>
	public static AbilityData DevourMagic()
	{
		AbilityData ability = new AbilityData();
		var devourMagic = new DevourMagic();
		ability.PlaySound1 = Sounds.COMBAT_SPELL_DARK;
		devourMagic.Attach(ability);
		ability.Sprite = Sprites.CARD_DEVOURMAGIC;
		ability.Title = Strings.CARD_DEVOUR_MAGIC;
		ability.SplashColor = Colors.ABILITY_UTILITY;
		ability.Cost = 4;
		ability.DamageType = DamageType.Dark;
		return ability;
	}

	/// <summary>
	/// Physical card costing 4 that uses the blade sound but the ABILITY_UTILITY colour, not the
	/// ABILITY_OFFENSE colour of the plain attacks.
	/// </summary>
	public static AbilityData MageHunter()
	{
		AbilityData ability = new AbilityData();
		var mageHunter = new MageHunter();
		ability.PlaySound1 = Sounds.COMBAT_ATTACK_BLADE;
		mageHunter.Attach(ability);
		ability.Sprite = Sprites.CARD_MAGEHUNTER;
		ability.Title = Strings.CARD_MAGEHUNTER;
		ability.SplashColor = Colors.ABILITY_UTILITY;
		ability.Cost = 4;
		ability.DamageType = DamageType.Physical;
		return ability;
	}

	/// <summary>
	/// First of the Spell recipes. The card is a Spell, returned as AbilityData, and its CostType
	/// is Mana. It receives Charges, here 3, and no Cost is written.
	/// </summary>
	public static AbilityData DispelMagic()
	{
		Spell ability = new Spell();
		var dispelMagic = new DispelMagic();
		ability.CostType = CostType.Mana;
		ability.PlaySound1 = Sounds.COMBAT_DEBUFF_NO_DAMAGE;
		dispelMagic.Attach(ability);
		ability.Title = Strings.CARD_DISPEL;
		ability.Sprite = Sprites.CARD_DISPEL;
		ability.SplashColor = Colors.ABILITY_HOLY;
		// Every Spell recipe in this class sets Charges, and each call constructs its own Stat, so
		// no two cards are handed the same Stat value.
		ability.Charges = new Stat(3);
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Single-charge Fire spell. Fire damage pairs here with the ABILITY_FIRE colour and the
	/// COMBAT_SPELL_FIRE sound, a combination also used by Char, Disintegrate, Fireball,
	/// DragonBreath and Inferno.
	/// </summary>
	public static AbilityData Scorch()
	{
		Spell ability = new Spell();
		var scorch = new Scorch();
		ability.CostType = CostType.Mana;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_FIRE;
		scorch.Attach(ability);
		ability.Title = Strings.CARD_SCORCH;
		ability.Sprite = Sprites.CARD_SCORCH;
		ability.SplashColor = Colors.ABILITY_FIRE;
		ability.Charges = new Stat(1);
		ability.DamageType = DamageType.Fire;
		return ability;
	}

	/// <summary>
	/// Three-charge spell in the shadow colour. It plays the dark spell sound, but its DamageType
	/// is None.
	/// </summary>
	public static AbilityData PuppetMaster()
	{
		Spell ability = new Spell();
		var puppetMaster = new PuppetMaster();
		ability.CostType = CostType.Mana;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_DARK;
		puppetMaster.Attach(ability);
		ability.Title = Strings.CARD_PUPPETMASTER;
		ability.Sprite = Sprites.CARD_PUPPET_MASTER;
		ability.SplashColor = Colors.ABILITY_SHADOW;
		ability.Charges = new Stat(3);
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Two-charge Fire spell. AbilityWithName("char") upper-cases the first letter to "Char", which
	/// matches this method directly.
	/// </summary>
	public static AbilityData Char()
	{
		Spell ability = new Spell();
		var charEffect = new CharEffect();
		ability.CostType = CostType.Mana;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_FIRE;
		charEffect.Attach(ability);
		ability.Title = Strings.CARD_CHAR;
		ability.Sprite = Sprites.CARD_CHAR;
		ability.SplashColor = Colors.ABILITY_FIRE;
		ability.Charges = new Stat(2);
		ability.DamageType = DamageType.Fire;
		return ability;
	}

	/// <summary>
	/// Two-charge Dark spell in the shadow colour with the dark spell sound.
	/// </summary>
	public static AbilityData Fear()
	{
		Spell ability = new Spell();
		var fear = new Fear();
		ability.CostType = CostType.Mana;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_DARK;
		fear.Attach(ability);
		ability.Title = Strings.CARD_FEAR;
		ability.Sprite = Sprites.CARD_FEAR;
		ability.SplashColor = Colors.ABILITY_SHADOW;
		ability.Charges = new Stat(2);
		ability.DamageType = DamageType.Dark;
		return ability;
	}

	/// <summary>
	/// First of the equipment recipes, which share one shape: Cost 0, IsBanishedOnUse and
	/// IsEquipment both true, the COMBAT_EQUIP_ITEM sound and the ABILITY_EQUIPMENT colour. No
	/// equipment recipe here sets one of those two flags without the other, so a new item should
	/// copy the whole block.
	/// </summary>
	public static AbilityData PirateBoots()
	{
		AbilityData ability = new AbilityData();
		var pirateBoots = new PirateBoots();
		ability.PlaySound1 = Sounds.COMBAT_EQUIP_ITEM;
		pirateBoots.Attach(ability);
		ability.Title = Strings.CARD_PIRATE_BOOTS;
		ability.Sprite = Sprites.CARD_PIRATEBOOTS;
		ability.SplashColor = Colors.ABILITY_EQUIPMENT;
		ability.Cost = 0;
		ability.IsBanishedOnUse = true;
		ability.IsEquipment = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Two-charge heal spell in the ABILITY_HOLY colour. Unlike Heal, GreaterHeal and Rejuvenate,
	/// it does not set AiRestoresHealth.
	/// </summary>
	public static AbilityData FlashHeal()
	{
		Spell ability = new Spell();
		var flashHeal = new FlashHeal();
		ability.CostType = CostType.Mana;
		ability.PlaySound1 = Sounds.COMBAT_HEAL;
		flashHeal.Attach(ability);
		ability.Title = Strings.CARD_FLASH_HEAL;
		ability.Sprite = Sprites.CARD_FLASHEAL;
		ability.SplashColor = Colors.ABILITY_HOLY;
		ability.Charges = new Stat(2);
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Three-charge spell with no damage type. Along with Ritual, it is one of the two Spell
	/// recipes that never assign CostType, so the card keeps the CostType a new Spell carries.
	/// </summary>
	public static AbilityData SoulLink()
	{
		Spell ability = new Spell();
		var soulLink = new SoulLink();
		ability.PlaySound1 = Sounds.COMBAT_DEBUFF_NO_DAMAGE;
		soulLink.Attach(ability);
		ability.Sprite = Sprites.CARD_SOULLINK;
		ability.Title = Strings.CARD_SOULLINK;
		ability.SplashColor = Colors.ABILITY_ICE;
		ability.Charges = new Stat(3);
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Physical utility card costing 3 with the blade sound.
	/// </summary>
	public static AbilityData GutPunch()
	{
		AbilityData ability = new AbilityData();
		var gutPunch = new GutPunch();
		ability.PlaySound1 = Sounds.COMBAT_ATTACK_BLADE;
		gutPunch.Attach(ability);
		ability.Sprite = Sprites.CARD_GUTPUNCH;
		ability.Title = Strings.CARD_GUTPUNCH;
		ability.SplashColor = Colors.ABILITY_UTILITY;
		ability.Cost = 3;
		ability.DamageType = DamageType.Physical;
		return ability;
	}

	/// <summary>
	/// Physical card costing 3. Its sound, Cost and DamageType match GutPunch, while its colour and
	/// effect differ.
	/// </summary>
	public static AbilityData Overpower()
	{
		AbilityData ability = new AbilityData();
		var overpower = new Overpower();
		ability.PlaySound1 = Sounds.COMBAT_ATTACK_BLADE;
		overpower.Attach(ability);
		ability.Sprite = Sprites.CARD_OVERPOWER;
		ability.Title = Strings.CARD_OVERPOWER;
		ability.SplashColor = Colors.ABILITY_OFFENSE;
		ability.Cost = 3;
		ability.DamageType = DamageType.Physical;
		return ability;
	}

	/// <summary>
	/// Summoning spell: DoesSummonMinions is set alongside a single charge. It shares the
	/// CARD_GOLEM sprite with the Golem minion card below.
	/// </summary>
	public static AbilityData SummonGolem()
	{
		Spell ability = new Spell();
		var summonGolem = new SummonGolem();
		ability.CostType = CostType.Mana;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_DARK;
		summonGolem.Attach(ability);
		ability.Title = Strings.CARD_SUMMON_GOLEM;
		ability.Sprite = Sprites.CARD_GOLEM;
		ability.SplashColor = Colors.ABILITY_SHADOW;
		ability.Charges = new Stat(1);
		ability.DoesSummonMinions = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Minion card shape, shared with Wraith, Skeleton and FestiveSkeleton: Cost 0, with IsMinion
	/// and IsDestroyedAfterBattle both true. DamageType is None even though the card plays the
	/// blunt sound.
	/// </summary>
	public static AbilityData Golem()
	{
		AbilityData ability = new AbilityData();
		// SummonGolem.Golem names a type nested inside SummonGolem, the same class the SummonGolem
		// recipe takes its effect from.
		var golem = new SummonGolem.Golem();
		ability.PlaySound1 = Sounds.COMBAT_BLUNT;
		golem.Attach(ability);
		ability.Sprite = Sprites.CARD_GOLEM;
		ability.Title = Strings.CARD_GOLEM;
		ability.SplashColor = Colors.ABILITY_OFFENSE;
		ability.Cost = 0;
		ability.IsMinion = true;
		ability.IsDestroyedAfterBattle = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// The effect is ArmyOfTheDead and the title is CARD_ARMY_OF_THE_DEAD, but lookup goes by
	/// method name. "SkeletonParty" resolves here, while "ArmyOfTheDead" matches no method in this
	/// class.
	/// </summary>
	public static AbilityData SkeletonParty()
	{
		Spell ability = new Spell();
		var armyOfTheDead = new ArmyOfTheDead();
		ability.CostType = CostType.Mana;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_DARK;
		armyOfTheDead.Attach(ability);
		ability.Title = Strings.CARD_ARMY_OF_THE_DEAD;
		ability.Sprite = Sprites.CARD_SKELETON_PARTY;
		ability.SplashColor = Colors.ABILITY_SHADOW;
		ability.Charges = new Stat(1);
		ability.DoesSummonMinions = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Equipment card in the PirateBoots shape, with its own effect, title and sprite.
	/// </summary>
	public static AbilityData MuldorfsTome()
	{
		AbilityData ability = new AbilityData();
		var muldorfsTome = new MuldorfsTome();
		ability.PlaySound1 = Sounds.COMBAT_EQUIP_ITEM;
		muldorfsTome.Attach(ability);
		ability.Title = Strings.CARD_MULDORFS_TOME;
		ability.Sprite = Sprites.CARD_MULDORFS_TOME;
		ability.SplashColor = Colors.ABILITY_EQUIPMENT;
		ability.Cost = 0;
		ability.IsBanishedOnUse = true;
		ability.IsEquipment = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Single-charge Fire spell.
	/// </summary>
	public static AbilityData Disintegrate()
	{
		Spell ability = new Spell();
		var disintegrate = new Disintegrate();
		ability.CostType = CostType.Mana;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_FIRE;
		disintegrate.Attach(ability);
		ability.Title = Strings.CARD_DISINTEGRATE;
		ability.Sprite = Sprites.CARD_DISINTEGRATE;
		ability.SplashColor = Colors.ABILITY_FIRE;
		ability.Charges = new Stat(1);
		ability.DamageType = DamageType.Fire;
		return ability;
	}

	/// <summary>
	/// Equipment card in the PirateBoots shape.
	/// </summary>
	public static AbilityData Tombstone()
	{
		AbilityData ability = new AbilityData();
		var tombstone = new Tombstone();
		ability.PlaySound1 = Sounds.COMBAT_EQUIP_ITEM;
		tombstone.Attach(ability);
		ability.Title = Strings.CARD_TOMBSTONE;
		ability.Sprite = Sprites.CARD_TOMBSTONE;
		ability.SplashColor = Colors.ABILITY_EQUIPMENT;
		ability.Cost = 0;
		ability.IsBanishedOnUse = true;
		ability.IsEquipment = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Physical offense card costing 3 with the blade sound.
	/// </summary>
	public static AbilityData Intimidate()
	{
		AbilityData ability = new AbilityData();
		var intimidate = new Intimidate();
		ability.PlaySound1 = Sounds.COMBAT_ATTACK_BLADE;
		intimidate.Attach(ability);
		ability.Sprite = Sprites.CARD_INTIMIDATE;
		ability.Title = Strings.CARD_INTIMIDATE;
		ability.SplashColor = Colors.ABILITY_OFFENSE;
		ability.Cost = 3;
		ability.DamageType = DamageType.Physical;
		return ability;
	}

	/// <summary>
	/// Alias that returns a brand-new DrainLife card, identical to DrainLife() except that
	/// AbilityWithName("DrainEssence") stamps Identifier with "DrainEssence".
	/// </summary>
	public static AbilityData DrainEssence()
	{
		return DrainLife();
	}

	/// <summary>
	/// Three-charge Dark spell in the shadow colour; DrainEssence also builds its card here.
	/// </summary>
	public static AbilityData DrainLife()
	{
		Spell ability = new Spell();
		var drainLife = new DrainLife();
		ability.CostType = CostType.Mana;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_DARK;
		drainLife.Attach(ability);
		ability.Title = Strings.CARD_DRAIN_LIFE;
		ability.Sprite = Sprites.CARD_DRAIN_LIFE;
		ability.SplashColor = Colors.ABILITY_SHADOW;
		ability.Charges = new Stat(3);
		ability.DamageType = DamageType.Dark;
		return ability;
	}

	/// <summary>
	/// Two-charge summoning spell with DoesSummonMinions set. It shares the CARD_WRAITH sprite with
	/// the Wraith minion card below.
	/// </summary>
	public static AbilityData SummonWraith()
	{
		Spell ability = new Spell();
		var summonWraith = new SummonWraith();
		ability.CostType = CostType.Mana;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_DARK;
		summonWraith.Attach(ability);
		ability.Title = Strings.CARD_SUMMON_WRAITH;
		ability.Sprite = Sprites.CARD_WRAITH;
		ability.SplashColor = Colors.ABILITY_SHADOW;
		ability.Charges = new Stat(2);
		ability.DoesSummonMinions = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Minion card in the Golem shape, but with the blade sound instead of the blunt one.
	/// </summary>
	public static AbilityData Wraith()
	{
		AbilityData ability = new AbilityData();
		var wraith = new Wraith();
		ability.PlaySound1 = Sounds.COMBAT_ATTACK_BLADE;
		wraith.Attach(ability);
		ability.Sprite = Sprites.CARD_WRAITH;
		ability.Title = Strings.CARD_WRAITH;
		ability.SplashColor = Colors.ABILITY_OFFENSE;
		ability.Cost = 0;
		ability.IsMinion = true;
		ability.IsDestroyedAfterBattle = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Equipment card in the PirateBoots shape. It is the only equipment recipe whose DamageType is
	/// not None; it uses Earth.
	/// </summary>
	public static AbilityData AcidTrap()
	{
		AbilityData ability = new AbilityData();
		var acidTrap = new AcidTrap();
		ability.PlaySound1 = Sounds.COMBAT_EQUIP_ITEM;
		acidTrap.Attach(ability);
		ability.Title = Strings.CARD_ACID_TRAP;
		ability.Sprite = Sprites.CARD_ACID_TRAP;
		ability.SplashColor = Colors.ABILITY_EQUIPMENT;
		ability.Cost = 0;
		ability.IsBanishedOnUse = true;
		ability.IsEquipment = true;
		ability.DamageType = DamageType.Earth;
		return ability;
	}

	/// <summary>
	/// Equipment card in the PirateBoots shape.
	/// </summary>
	public static AbilityData Kris()
	{
		AbilityData ability = new AbilityData();
		var kris = new Kris();
		ability.PlaySound1 = Sounds.COMBAT_EQUIP_ITEM;
		kris.Attach(ability);
		ability.Title = Strings.CARD_KRIS;
		ability.Sprite = Sprites.CARD_KRIS;
		ability.SplashColor = Colors.ABILITY_EQUIPMENT;
		ability.Cost = 0;
		ability.IsBanishedOnUse = true;
		ability.IsEquipment = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Two-charge Dark spell in the shadow colour.
	/// </summary>
	public static AbilityData BoneSpear()
	{
		Spell ability = new Spell();
		var boneSpear = new BoneSpear();
		ability.CostType = CostType.Mana;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_DARK;
		boneSpear.Attach(ability);
		ability.Title = Strings.CARD_BONE_SPEAR;
		ability.Sprite = Sprites.CARD_BONE_SPEAR;
		ability.SplashColor = Colors.ABILITY_SHADOW;
		ability.Charges = new Stat(2);
		ability.DamageType = DamageType.Dark;
		return ability;
	}

	/// <summary>
	/// Non-Spell card costing 3 with Dark damage and the dark spell sound, but in the
	/// ABILITY_OFFENSE colour.
	/// </summary>
	public static AbilityData Harvest()
	{
		AbilityData ability = new AbilityData();
		var harvest = new Harvest();
		ability.PlaySound1 = Sounds.COMBAT_SPELL_DARK;
		harvest.Attach(ability);
		ability.Sprite = Sprites.CARD_HARVEST;
		ability.Title = Strings.CARD_HARVEST;
		ability.SplashColor = Colors.ABILITY_OFFENSE;
		ability.Cost = 3;
		ability.DamageType = DamageType.Dark;
		return ability;
	}

	/// <summary>
	/// Equipment card in the PirateBoots shape.
	/// </summary>
	public static AbilityData Scythe()
	{
		AbilityData ability = new AbilityData();
		var scythe = new Scythe();
		ability.PlaySound1 = Sounds.COMBAT_EQUIP_ITEM;
		scythe.Attach(ability);
		ability.Title = Strings.CARD_SCYTHE;
		ability.Sprite = Sprites.CARD_SCYTHE;
		ability.SplashColor = Colors.ABILITY_EQUIPMENT;
		ability.Cost = 0;
		ability.IsBanishedOnUse = true;
		ability.IsEquipment = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Both PlaySound1 and PlaySound2 are set before Attach. DamageType is None despite the dark
	/// spell sound.
	/// </summary>
	public static AbilityData Devour()
	{
		AbilityData ability = new AbilityData();
		var devour = new Devour();
		ability.PlaySound1 = Sounds.COMBAT_SPELL_DARK;
		ability.PlaySound2 = Sounds.COMBAT_HEAL;
		devour.Attach(ability);
		ability.Sprite = Sprites.CARD_DEVOUR;
		ability.Title = Strings.CARD_DEVOUR;
		ability.SplashColor = Colors.ABILITY_SHADOW;
		ability.Cost = 3;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Three-charge spell with the defensive buff sound, the shadow colour and no damage type.
	/// </summary>
	public static AbilityData BoneArmor()
	{
		Spell ability = new Spell();
		var boneArmor = new BoneArmor();
		ability.CostType = CostType.Mana;
		ability.PlaySound1 = Sounds.COMBAT_BUFF_DEFENSIVE;
		boneArmor.Attach(ability);
		ability.Title = Strings.CARD_BONE_ARMOR;
		ability.Sprite = Sprites.CARD_BONE_ARMOR;
		ability.SplashColor = Colors.ABILITY_SHADOW;
		ability.Charges = new Stat(3);
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Stamina card costing 4, and one of three recipes, with Meditate and MindsEye, that set
	/// AiRechargesSpells. Like many recipes from here on, it assigns ability.Effect itself before
	/// Attach; earlier recipes leave Effect to whatever Attach does.
	/// </summary>
	public static AbilityData BloodMagic()
	{
		AbilityData ability = new AbilityData();
		var bloodMagic = new BloodMagic();
		ability.Sprite = Sprites.CARD_BLOOD_MAGIC;
		ability.Effect = bloodMagic;
		ability.PlaySound1 = Sounds.COMBAT_SELF_DAMAGE;
		bloodMagic.Attach(ability);
		ability.Title = Strings.CARD_BLOOD_MAGIC;
		ability.SplashColor = Colors.ABILITY_ICE;
		ability.Cost = 4;
		ability.CostType = CostType.Stamina;
		ability.AiRechargesSpells = true;
		ability.DamageType = DamageType.Dark;
		return ability;
	}

	/// <summary>
	/// Three-charge summoning spell with DoesSummonMinions set.
	/// </summary>
	public static AbilityData SummonSkeleton()
	{
		Spell ability = new Spell();
		var summonSkeleton = new SummonSkeleton();
		ability.CostType = CostType.Mana;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_DARK;
		summonSkeleton.Attach(ability);
		ability.Title = Strings.CARD_SUMMON_SKELETON;
		ability.Sprite = Sprites.CARD_SUMMON_SKELETON;
		ability.SplashColor = Colors.ABILITY_SHADOW;
		ability.Charges = new Stat(3);
		ability.DoesSummonMinions = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Minion card in the Golem shape. It reuses the CARD_SKELETON_PARTY sprite of the
	/// SkeletonParty spell, so changing that sprite constant changes both cards.
	/// </summary>
	public static AbilityData FestiveSkeleton()
	{
		AbilityData ability = new AbilityData();
		var skeleton = new FestiveSkeleton();
		ability.PlaySound1 = Sounds.COMBAT_ATTACK_BLADE;
		skeleton.Attach(ability);
		ability.Sprite = Sprites.CARD_SKELETON_PARTY;
		ability.Title = Strings.CARD_FESTIVE_SKELETON;
		ability.SplashColor = Colors.ABILITY_OFFENSE;
		ability.Cost = 0;
		ability.IsMinion = true;
		ability.IsDestroyedAfterBattle = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Minion card in the Golem shape with its own CARD_SKELETON sprite.
	/// </summary>
	public static AbilityData Skeleton()
	{
		AbilityData ability = new AbilityData();
		var skeleton = new Skeleton();
		ability.PlaySound1 = Sounds.COMBAT_ATTACK_BLADE;
		skeleton.Attach(ability);
		ability.Sprite = Sprites.CARD_SKELETON;
		ability.Title = Strings.CARD_SKELETON;
		ability.SplashColor = Colors.ABILITY_OFFENSE;
		ability.Cost = 0;
		ability.IsMinion = true;
		ability.IsDestroyedAfterBattle = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Physical card costing 2 with a second, neutral buff sound. It is the only recipe here that
	/// sets AiRecommendedFirstCardOnly.
	/// </summary>
	public static AbilityData Backstab()
	{
		AbilityData ability = new AbilityData();
		var backstab = new BackstabEffect();
		ability.PlaySound1 = Sounds.COMBAT_ATTACK_BLADE;
		ability.PlaySound2 = Sounds.COMBAT_BUFF_NEUTRAL;
		backstab.Attach(ability);
		ability.Sprite = Sprites.CARD_BACKSTAB;
		ability.Title = Strings.CARD_BACKSTAB;
		ability.SplashColor = Colors.ABILITY_SHADOW;
		ability.Cost = 2;
		ability.AiRecommendedFirstCardOnly = true;
		ability.DamageType = DamageType.Physical;
		return ability;
	}

	/// <summary>
	/// Physical utility card costing 3. It borrows the CARD_SHADOWBURN sprite that the Shadowburn
	/// spell also uses.
	/// </summary>
	public static AbilityData Pickpocket()
	{
		AbilityData ability = new AbilityData();
		var pickPocket = new Pickpocket();
		ability.PlaySound1 = Sounds.COMBAT_ATTACK_BLADE;
		pickPocket.Attach(ability);
		ability.Sprite = Sprites.CARD_SHADOWBURN;
		ability.Title = Strings.CARD_PICKPOCKET;
		ability.SplashColor = Colors.ABILITY_UTILITY;
		ability.Cost = 3;
		ability.DamageType = DamageType.Physical;
		return ability;
	}

	/// <summary>
	/// Physical card at Cost 1, which ties with Claw as the cheapest Physical card in this class.
	/// </summary>
	public static AbilityData Stab()
	{
		AbilityData ability = new AbilityData();
		var stab = new StabEffect();
		ability.PlaySound1 = Sounds.COMBAT_ATTACK_BLADE;
		stab.Attach(ability);
		ability.Title = Strings.CARD_STAB;
		ability.Sprite = Sprites.CARD_STAB;
		ability.SplashColor = Colors.ABILITY_SHADOW;
		ability.Cost = 1;
		ability.DamageType = DamageType.Physical;
		return ability;
	}

	/// <summary>
	/// Utility card costing 3 with no damage type. It reuses the CARD_TAUNT sprite of the Taunt
	/// card.
	/// </summary>
	public static AbilityData Boast()
	{
		AbilityData ability = new AbilityData();
		var boast = new Boast();
		ability.PlaySound1 = Sounds.COMBAT_BLUNT;
		boast.Attach(ability);
		ability.Title = Strings.CARD_BOAST;
		ability.Sprite = Sprites.CARD_TAUNT;
		ability.SplashColor = Colors.ABILITY_UTILITY;
		ability.Cost = 3;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Physical utility card costing 6. Its sprite is CARD_MIGHTY_SWING, shared with MightySwing.
	/// </summary>
	public static AbilityData Jab()
	{
		AbilityData ability = new AbilityData();
		var jab = new Jab();
		ability.PlaySound1 = Sounds.COMBAT_ATTACK_BLADE;
		jab.Attach(ability);
		ability.Title = Strings.CARD_JAB;
		ability.Sprite = Sprites.CARD_MIGHTY_SWING;
		ability.SplashColor = Colors.ABILITY_UTILITY;
		ability.Cost = 6;
		ability.DamageType = DamageType.Physical;
		return ability;
	}

	/// <summary>
	/// Physical card costing 3 in the fire colour. Its sprite is CARD_BESERK, shared with Berserk.
	/// </summary>
	public static AbilityData Ravage()
	{
		AbilityData ability = new AbilityData();
		var ravage = new Ravage();
		ability.PlaySound1 = Sounds.COMBAT_ATTACK_BLADE;
		ravage.Attach(ability);
		ability.Title = Strings.CARD_RAVAGE;
		ability.Sprite = Sprites.CARD_BESERK;
		ability.SplashColor = Colors.ABILITY_FIRE;
		ability.Cost = 3;
		ability.DamageType = DamageType.Physical;
		return ability;
	}

	/// <summary>
	/// Physical card costing 3 in the fire colour. Its sprite is CARD_SLAM, shared with Slam.
	/// </summary>
	public static AbilityData VeteranStrike()
	{
		AbilityData ability = new AbilityData();
		var vetranStrike = new VeteranStrike();
		ability.PlaySound1 = Sounds.COMBAT_ATTACK_BLADE;
		vetranStrike.Attach(ability);
		ability.Title = Strings.CARD_VETERAN_STRIKE;
		ability.Sprite = Sprites.CARD_SLAM;
		ability.SplashColor = Colors.ABILITY_FIRE;
		ability.Cost = 3;
		ability.DamageType = DamageType.Physical;
		return ability;
	}

	/// <summary>
	/// First of seven potion recipes. Each sets IsDestroyedOnUse to true and CanBeUpgraded to
	/// false, uses COMBAT_POTION as PlaySound2 and the shared CARD_POTION sprite, and assigns no
	/// Cost. The potions differ only in effect, first sound, title, colour and damage type.
	/// </summary>
	public static AbilityData HealthPotion()
	{
		AbilityData ability = new AbilityData();
		var healthPotion = new HealthPotion();
		ability.PlaySound1 = Sounds.COMBAT_HEAL;
		ability.PlaySound2 = Sounds.COMBAT_POTION;
		healthPotion.Attach(ability);
		ability.Title = Strings.CARD_HEALTH_POTION;
		ability.Sprite = Sprites.CARD_POTION;
		ability.SplashColor = Colors.ABILITY_OFFENSE;
		ability.IsDestroyedOnUse = true;
		ability.CanBeUpgraded = false;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Potion card with the meditate sound and the ABILITY_ELECTRICITY colour.
	/// </summary>
	public static AbilityData SpeedPotion()
	{
		AbilityData ability = new AbilityData();
		var speedPotion = new SpeedPotion();
		ability.PlaySound1 = Sounds.COMBAT_MEDITATE;
		ability.PlaySound2 = Sounds.COMBAT_POTION;
		speedPotion.Attach(ability);
		ability.Title = Strings.CARD_POTION_SPEED;
		ability.Sprite = Sprites.CARD_POTION;
		ability.SplashColor = Colors.ABILITY_ELECTRICITY;
		ability.IsDestroyedOnUse = true;
		ability.CanBeUpgraded = false;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Potion card that carries Earth damage; AcidTrap, PoisonDagger and Sludge are the other Earth
	/// cards here.
	/// </summary>
	public static AbilityData PoisonPotion()
	{
		AbilityData ability = new AbilityData();
		var poisonPotion = new PoisonPotion();
		ability.PlaySound1 = Sounds.COMBAT_MEDITATE;
		ability.PlaySound2 = Sounds.COMBAT_POTION;
		poisonPotion.Attach(ability);
		ability.Title = Strings.CARD_POISON_POTION;
		ability.Sprite = Sprites.CARD_POTION;
		ability.SplashColor = Colors.ABILITY_POISON;
		ability.IsDestroyedOnUse = true;
		ability.CanBeUpgraded = false;
		ability.DamageType = DamageType.Earth;
		return ability;
	}

	/// <summary>
	/// Potion card in the ice colour with the meditate sound.
	/// </summary>
	public static AbilityData ManaPotion()
	{
		AbilityData ability = new AbilityData();
		var manaPotion = new ManaPotion();
		ability.PlaySound1 = Sounds.COMBAT_MEDITATE;
		ability.PlaySound2 = Sounds.COMBAT_POTION;
		manaPotion.Attach(ability);
		ability.Title = Strings.CARD_POTION_MANA;
		ability.Sprite = Sprites.CARD_POTION;
		ability.SplashColor = Colors.ABILITY_ICE;
		ability.IsDestroyedOnUse = true;
		ability.CanBeUpgraded = false;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Potion card in the holy colour with the meditate sound.
	/// </summary>
	public static AbilityData CleansingPotion()
	{
		AbilityData ability = new AbilityData();
		var potion = new CleansingPotion();
		ability.PlaySound1 = Sounds.COMBAT_MEDITATE;
		ability.PlaySound2 = Sounds.COMBAT_POTION;
		potion.Attach(ability);
		ability.Title = Strings.CARD_POTION_CLEANSING;
		ability.Sprite = Sprites.CARD_POTION;
		ability.SplashColor = Colors.ABILITY_HOLY;
		ability.IsDestroyedOnUse = true;
		ability.CanBeUpgraded = false;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// The only potion whose first sound is a spell sound; it also carries Fire damage.
	/// </summary>
	public static AbilityData FirePotion()
	{
		AbilityData ability = new AbilityData();
		var firePotion = new FirePotion();
		ability.PlaySound1 = Sounds.COMBAT_SPELL_FIRE;
		ability.PlaySound2 = Sounds.COMBAT_POTION;
		firePotion.Attach(ability);
		ability.Title = Strings.CARD_FIRE_POTION;
		ability.Sprite = Sprites.CARD_POTION;
		ability.SplashColor = Colors.ABILITY_FIRE;
		ability.IsDestroyedOnUse = true;
		ability.CanBeUpgraded = false;
		ability.DamageType = DamageType.Fire;
		return ability;
	}

	/// <summary>
	/// Potion card in the shadow colour with the meditate sound.
	/// </summary>
	public static AbilityData InvisibilityPotion()
	{
		AbilityData ability = new AbilityData();
		var potion = new InvisibilityPotion();
		ability.PlaySound1 = Sounds.COMBAT_MEDITATE;
		ability.PlaySound2 = Sounds.COMBAT_POTION;
		potion.Attach(ability);
		ability.Title = Strings.CARD_POTION_INVISIBILITY;
		ability.Sprite = Sprites.CARD_POTION;
		ability.SplashColor = Colors.ABILITY_SHADOW;
		ability.IsDestroyedOnUse = true;
		ability.CanBeUpgraded = false;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Alias that returns a new NexusEnergy card; through AbilityWithName its Identifier becomes
	/// "Overload".
	/// </summary>
	public static AbilityData Overload()
	{
		return NexusEnergy();
	}

	/// <summary>
	/// Two-charge spell with Cosmic damage, a type also used by ArcaneShock and ArcaneBarrage.
	/// </summary>
	public static AbilityData NexusEnergy()
	{
		Spell ability = new Spell();
		var nexusEnergy = new NexusEnergy();
		ability.CostType = CostType.Mana;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_DARK;
		nexusEnergy.Attach(ability);
		ability.Title = Strings.CARD_NEXUS_ENERGY;
		ability.Sprite = Sprites.CARD_NEXUS_ENERGY;
		ability.SplashColor = Colors.ABILITY_ICE;
		ability.Charges = new Stat(2);
		ability.DamageType = DamageType.Cosmic;
		return ability;
	}

	/// <summary>
	/// Zero-cost defensive card with no damage type.
	/// </summary>
	public static AbilityData Hearty()
	{
		AbilityData ability = new AbilityData();
		var hearty = new Hearty();
		ability.PlaySound1 = Sounds.COMBAT_BUFF_DEFENSIVE;
		hearty.Attach(ability);
		ability.Title = Strings.CARD_HEARTY;
		ability.Sprite = Sprites.CARD_HEARTY;
		ability.SplashColor = Colors.ABILITY_DEFENSIVE;
		ability.Cost = 0;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Physical card costing 3. Its sprite is CARD_CHARGE, shared with Charge.
	/// </summary>
	public static AbilityData FocusedStrike()
	{
		AbilityData ability = new AbilityData();
		var focusedStrike = new FocusedStrike();
		ability.PlaySound1 = Sounds.COMBAT_ATTACK_BLADE;
		focusedStrike.Attach(ability);
		ability.Title = Strings.CARD_FOCUSED_STRIKE;
		ability.Sprite = Sprites.CARD_CHARGE;
		ability.SplashColor = Colors.ABILITY_SHADOW;
		ability.Cost = 3;
		ability.DamageType = DamageType.Physical;
		return ability;
	}

	/// <summary>
	/// Physical card costing 5 with the animalistic sound, which Claw also uses.
	/// </summary>
	public static AbilityData Trample()
	{
		AbilityData ability = new AbilityData();
		var trample = new Trample();
		ability.PlaySound1 = Sounds.COMBAT_ANIMALISTIC;
		trample.Attach(ability);
		ability.Title = Strings.CARD_TRAMPLE;
		ability.Sprite = Sprites.CARD_TRAMPLE;
		ability.SplashColor = Colors.ABILITY_OFFENSE;
		ability.Cost = 5;
		ability.DamageType = DamageType.Physical;
		return ability;
	}

	/// <summary>
	/// Defensive card costing 2; Boast reuses its CARD_TAUNT sprite.
	/// </summary>
	public static AbilityData Taunt()
	{
		AbilityData ability = new AbilityData();
		var taunt = new TauntEffect();
		ability.PlaySound1 = Sounds.COMBAT_BUFF_NEUTRAL;
		taunt.Attach(ability);
		ability.Title = Strings.CARD_TAUNT;
		ability.Sprite = Sprites.CARD_TAUNT;
		ability.SplashColor = Colors.ABILITY_DEFENSIVE;
		ability.Cost = 2;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Physical card costing 4 in the poison colour. Its CARD_HEMORRHAGE sprite is also used by
	/// SapMana.
	/// </summary>
	public static AbilityData Hemorrhage()
	{
		AbilityData ability = new AbilityData();
		var hemorrhageEffect = new HemorrhageEffect();
		ability.PlaySound1 = Sounds.COMBAT_DEBUFF_NO_DAMAGE;
		hemorrhageEffect.Attach(ability);
		ability.Title = Strings.CARD_HEMORRHAGE;
		ability.Sprite = Sprites.CARD_HEMORRHAGE;
		ability.SplashColor = Colors.ABILITY_POISON;
		ability.Cost = 4;
		ability.DamageType = DamageType.Physical;
		return ability;
	}

	/// <summary>
	/// Non-Spell card costing 2 that sets AiRestoresHealth, as the Heal, GreaterHeal and Rejuvenate
	/// spells also do.
	/// </summary>
	public static AbilityData Regenerate()
	{
		AbilityData ability = new AbilityData();
		var regenerateEffect = new RegenerateEffect();
		ability.PlaySound1 = Sounds.COMBAT_HEAL;
		regenerateEffect.Attach(ability);
		ability.Title = Strings.CARD_REGENERATE;
		ability.Sprite = Sprites.CARD_REGENERATE;
		ability.SplashColor = Colors.ABILITY_HOLY;
		ability.Cost = 2;
		ability.AiRestoresHealth = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Card costing 2 with no damage type, in the shadow colour.
	/// </summary>
	public static AbilityData EntanglingRoots()
	{
		AbilityData ability = new AbilityData();
		var entanglingRootsEffect = new EntanglingRootsEffect();
		ability.PlaySound1 = Sounds.COMBAT_DEBUFF_NO_DAMAGE;
		entanglingRootsEffect.Attach(ability);
		ability.Title = Strings.CARD_ENTANGLING_ROOTS;
		ability.Sprite = Sprites.CARD_ENTANGLING_ROOTS;
		ability.SplashColor = Colors.ABILITY_SHADOW;
		ability.Cost = 2;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Utility card costing 4 with the offensive buff sound.
	/// </summary>
	public static AbilityData Overgrowth()
	{
		AbilityData ability = new AbilityData();
		var overgrowth = new OvergrowthEffect();
		ability.PlaySound1 = Sounds.COMBAT_BUFF_OFFENSIVE;
		overgrowth.Attach(ability);
		ability.Title = Strings.CARD_OVERGROWTH;
		ability.Sprite = Sprites.CARD_OVERGROWTH;
		ability.SplashColor = Colors.ABILITY_UTILITY;
		ability.Cost = 4;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Physical card costing 2 in the poison colour.
	/// </summary>
	public static AbilityData SpiderBite()
	{
		AbilityData ability = new AbilityData();
		var spiderBite = new SpiderBiteEffect();
		ability.PlaySound1 = Sounds.COMBAT_DEBUFF_NO_DAMAGE;
		spiderBite.Attach(ability);
		ability.Title = Strings.CARD_SPIDERBITE;
		ability.Sprite = Sprites.CARD_SPIDERBITE;
		ability.SplashColor = Colors.ABILITY_POISON;
		ability.Cost = 2;
		ability.DamageType = DamageType.Physical;
		return ability;
	}

	/// <summary>
	/// Card costing 2; it is the only recipe here that uses the ABILITY_RESTORATIVE colour.
	/// </summary>
	public static AbilityData MagicDance()
	{
		AbilityData ability = new AbilityData();
		var magicDance = new MagicDanceEffect();
		ability.PlaySound1 = Sounds.COMBAT_MEDITATE;
		magicDance.Attach(ability);
		ability.Title = Strings.CARD_MAGIC_DANCE;
		ability.Sprite = Sprites.CARD_MAGICDANCE;
		ability.SplashColor = Colors.ABILITY_RESTORATIVE;
		ability.Cost = 2;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Zero-cost card that, like Meditate and ArcaneBarrage, assigns no sound. Its Title and
	/// Description are literal strings, not Strings entries. It shares CARD_STAB with Stab and sets
	/// TimeUsedWhenDrawn to 0.
	/// </summary>
	public static AbilityData CacklingLaugh()
	{
		AbilityData ability = new AbilityData();
		var cacklingLaugh = new CacklingLaughEffect();
		cacklingLaugh.Attach(ability);
		ability.Title = "xx";
		ability.Sprite = Sprites.CARD_STAB;
		ability.SplashColor = Colors.ABILITY_OFFENSE;
		ability.Description = "yy";
		ability.Cost = 0;
		ability.TimeUsedWhenDrawn = 0;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Physical blunt card costing 2. Its sprite is CARD_SLAM, shared with VeteranStrike.
	/// </summary>
	public static AbilityData Slam()
	{
		AbilityData ability = new AbilityData();
		var slamEffect = new SlamEffect();
		ability.PlaySound1 = Sounds.COMBAT_BLUNT;
		slamEffect.Attach(ability);
		ability.Title = Strings.CARD_SLAM;
		ability.Sprite = Sprites.CARD_SLAM;
		ability.SplashColor = Colors.ABILITY_OFFENSE;
		ability.Cost = 2;
		ability.DamageType = DamageType.Physical;
		return ability;
	}

	/// <summary>
	/// Utility card costing 3 with a defensive buff sound followed by a blade sound.
	/// </summary>
	public static AbilityData BattleStance()
	{
		AbilityData ability = new AbilityData();
		var battleStanceEffect = new BattleStanceEffect();
		ability.PlaySound1 = Sounds.COMBAT_BUFF_DEFENSIVE;
		ability.PlaySound2 = Sounds.COMBAT_ATTACK_BLADE;
		battleStanceEffect.Attach(ability);
		ability.Title = Strings.CARD_BATTLE_STANCE;
		ability.Sprite = Sprites.CARD_BATTLE_STANCE;
		ability.SplashColor = Colors.ABILITY_UTILITY;
		ability.Cost = 3;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Defensive card costing 3 with a neutral buff sound and then a heal sound.
	/// </summary>
	public static AbilityData BramblesFortitude()
	{
		AbilityData ability = new AbilityData();
		var bramblesFortitudeEffect = new BramblesFortitudeEffect();
		ability.PlaySound1 = Sounds.COMBAT_BUFF_NEUTRAL;
		ability.PlaySound2 = Sounds.COMBAT_HEAL;
		bramblesFortitudeEffect.Attach(ability);
		ability.Title = Strings.CARD_BRAMBLESFORTITUDE;
		ability.Sprite = Sprites.CARD_BRAMBLES_FORTITUTDE;
		ability.SplashColor = Colors.ABILITY_DEFENSIVE;
		ability.Cost = 3;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Utility card costing 3 with the offensive buff sound.
	/// </summary>
	public static AbilityData Observe()
	{
		AbilityData ability = new AbilityData();
		var observeEffect = new ObserveEffect();
		ability.PlaySound1 = Sounds.COMBAT_BUFF_OFFENSIVE;
		observeEffect.Attach(ability);
		ability.Title = Strings.CARD_OBSERVE;
		ability.Sprite = Sprites.CARD_OBSERVE;
		ability.SplashColor = Colors.ABILITY_UTILITY;
		ability.Cost = 3;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Card costing 2; it is the only recipe here that sets AiRecommendedStamina, to 4. SplashColor
	/// is written before Attach here, unlike most recipes.
	/// </summary>
	public static AbilityData Berserk()
	{
		AbilityData ability = new AbilityData();
		var beserkEffect = new BeserkEffect();
		ability.SplashColor = Colors.ABILITY_UTILITY;
		ability.PlaySound1 = Sounds.COMBAT_BUFF_OFFENSIVE;
		beserkEffect.Attach(ability);
		ability.Title = Strings.CARD_BESERK;
		ability.Sprite = Sprites.CARD_BESERK;
		ability.Cost = 2;
		ability.AiRecommendedStamina = 4;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Physical card costing 3. SplashColor is written before Attach, so the effect sees the
	/// offense colour if it reads it during Attach.
	/// </summary>
	public static AbilityData MightySwing()
	{
		AbilityData ability = new AbilityData();
		var mightySwing = new MightySwing();
		ability.SplashColor = Colors.ABILITY_OFFENSE;
		ability.PlaySound1 = Sounds.COMBAT_BLUNT;
		mightySwing.Attach(ability);
		ability.Title = Strings.CARD_MIGHTY_SWING;
		ability.Sprite = Sprites.CARD_MIGHTY_SWING;
		ability.Cost = 3;
		ability.DamageType = DamageType.Physical;
		return ability;
	}

	/// <summary>
	/// The effect type is RuptureEffect and the sprite is CARD_RUPTURE, but the lookup key is the
	/// method name, so "Relentless" resolves here and "Rupture" does not.
	/// </summary>
	public static AbilityData Relentless()
	{
		AbilityData ability = new AbilityData();
		var ruptureEffect = new RuptureEffect();
		ability.PlaySound1 = Sounds.COMBAT_DEBUFF_WITH_DAMAGE;
		ruptureEffect.Attach(ability);
		ability.Title = Strings.CARD_RELENTLESS;
		ability.Sprite = Sprites.CARD_RUPTURE;
		ability.SplashColor = Colors.ABILITY_OFFENSE;
		ability.Cost = 3;
		ability.DamageType = DamageType.Physical;
		return ability;
	}

	/// <summary>
	/// Physical card costing 2 that plays the no-damage debuff sound.
	/// </summary>
	public static AbilityData Bite()
	{
		AbilityData ability = new AbilityData();
		var biteEffect = new BiteEffect();
		ability.PlaySound1 = Sounds.COMBAT_DEBUFF_NO_DAMAGE;
		biteEffect.Attach(ability);
		ability.Title = Strings.CARD_BITE;
		ability.Sprite = Sprites.CARD_BITE;
		ability.SplashColor = Colors.ABILITY_OFFENSE;
		ability.Cost = 2;
		ability.DamageType = DamageType.Physical;
		return ability;
	}

	/// <summary>
	/// Zero-cost utility card with no damage type.
	/// </summary>
	public static AbilityData Quickness()
	{
		AbilityData ability = new AbilityData();
		var quickness = new QuicknessEffect();
		ability.PlaySound1 = Sounds.COMBAT_BUFF_NEUTRAL;
		quickness.Attach(ability);
		ability.Title = Strings.CARD_QUICKNESS;
		ability.Sprite = Sprites.CARD_QUICKNESS;
		ability.SplashColor = Colors.ABILITY_UTILITY;
		ability.Cost = 0;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Zero-cost card with TimeUsedWhenDrawn set to 0. With Curse, it is one of two cards that set
	/// IsBanishedOnUse without being equipment.
	/// </summary>
	public static AbilityData Pounce()
	{
		AbilityData ability = new AbilityData();
		var pounceEffect = new PounceEffect();
		ability.PlaySound1 = Sounds.COMBAT_BUFF_NEUTRAL;
		pounceEffect.Attach(ability);
		ability.Title = Strings.CARD_POUNCE;
		ability.Sprite = Sprites.CARD_POUNCE;
		ability.SplashColor = Colors.ABILITY_UTILITY;
		ability.Cost = 0;
		ability.TimeUsedWhenDrawn = 0;
		ability.IsBanishedOnUse = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Equipment card in the PirateBoots shape.
	/// </summary>
	public static AbilityData BullHorns()
	{
		AbilityData ability = new AbilityData();
		var bullHorns = new BullHorns();
		ability.PlaySound1 = Sounds.COMBAT_EQUIP_ITEM;
		bullHorns.Attach(ability);
		ability.Title = Strings.CARD_BULL_HORNS;
		ability.Sprite = Sprites.CARD_BULLHORNS;
		ability.SplashColor = Colors.ABILITY_EQUIPMENT;
		ability.Cost = 0;
		ability.IsBanishedOnUse = true;
		ability.IsEquipment = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// The only equipment recipe that also sets a Description.
	/// </summary>
	public static AbilityData Sword()
	{
		AbilityData ability = new AbilityData();
		var swordEffect = new SwordEffect();
		ability.PlaySound1 = Sounds.COMBAT_EQUIP_ITEM;
		swordEffect.Attach(ability);
		ability.Title = Strings.CARD_SWORD;
		ability.Sprite = Sprites.CARD_SWORD;
		ability.SplashColor = Colors.ABILITY_EQUIPMENT;
		ability.Description = Strings.CARD_SWORD_DESCRIPTION;
		ability.Cost = 0;
		ability.IsBanishedOnUse = true;
		ability.IsEquipment = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Equipment card that also sets CanBeUpgraded to false and ShouldExcludeFromRandomizer to
	/// true, the same two flags as Krumit.
	/// </summary>
	public static AbilityData KrumitsSignetRing()
	{
		AbilityData ability = new AbilityData();
		var krumitsSignetRing = new KrumitsSignetRing();
		ability.PlaySound1 = Sounds.COMBAT_EQUIP_ITEM;
		krumitsSignetRing.Attach(ability);
		ability.Title = Strings.CARD_KRUMITS_SIGNET_RING;
		ability.Sprite = Sprites.CARD_KRUMITS_SIGNET_RING;
		ability.SplashColor = Colors.ABILITY_EQUIPMENT;
		ability.Cost = 0;
		ability.IsBanishedOnUse = true;
		ability.IsEquipment = true;
		ability.CanBeUpgraded = false;
		ability.DamageType = DamageType.None;
		ability.ShouldExcludeFromRandomizer = true;
		return ability;
	}

	/// <summary>
	/// Equipment card in the PirateBoots shape.
	/// </summary>
	public static AbilityData Trident()
	{
		AbilityData ability = new AbilityData();
		var trident = new Trident();
		ability.PlaySound1 = Sounds.COMBAT_EQUIP_ITEM;
		trident.Attach(ability);
		ability.Title = Strings.CARD_TRIDENT;
		ability.Sprite = Sprites.CARD_TRIDENT;
		ability.SplashColor = Colors.ABILITY_EQUIPMENT;
		ability.Cost = 0;
		ability.IsBanishedOnUse = true;
		ability.IsEquipment = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Equipment card in the PirateBoots shape.
	/// </summary>
	public static AbilityData Shades()
	{
		AbilityData ability = new AbilityData();
		var shades = new Shades();
		ability.PlaySound1 = Sounds.COMBAT_EQUIP_ITEM;
		shades.Attach(ability);
		ability.Title = Strings.CARD_SHADES;
		ability.Sprite = Sprites.CARD_SHADES;
		ability.SplashColor = Colors.ABILITY_EQUIPMENT;
		ability.Cost = 0;
		ability.IsBanishedOnUse = true;
		ability.IsEquipment = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Equipment card in the PirateBoots shape.
	/// </summary>
	public static AbilityData MiningPick()
	{
		AbilityData ability = new AbilityData();
		var miningPick = new MiningPick();
		ability.PlaySound1 = Sounds.COMBAT_EQUIP_ITEM;
		miningPick.Attach(ability);
		ability.Title = Strings.CARD_MINING_PICK;
		ability.Sprite = Sprites.CARD_MININGPICK;
		ability.SplashColor = Colors.ABILITY_EQUIPMENT;
		ability.Cost = 0;
		ability.IsBanishedOnUse = true;
		ability.IsEquipment = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Equipment card in the PirateBoots shape, using the CARD_HELM sprite.
	/// </summary>
	public static AbilityData RustyHelm()
	{
		AbilityData ability = new AbilityData();
		var rustyHelm = new RustyHelm();
		ability.PlaySound1 = Sounds.COMBAT_EQUIP_ITEM;
		rustyHelm.Attach(ability);
		ability.Title = Strings.CARD_RUSTY_HELM;
		ability.Sprite = Sprites.CARD_HELM;
		ability.SplashColor = Colors.ABILITY_EQUIPMENT;
		ability.Cost = 0;
		ability.IsBanishedOnUse = true;
		ability.IsEquipment = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Equipment card in the PirateBoots shape.
	/// </summary>
	public static AbilityData Mace()
	{
		AbilityData ability = new AbilityData();
		var mace = new Mace();
		ability.PlaySound1 = Sounds.COMBAT_EQUIP_ITEM;
		mace.Attach(ability);
		ability.Title = Strings.CARD_MACE;
		ability.Sprite = Sprites.CARD_MACE;
		ability.SplashColor = Colors.ABILITY_EQUIPMENT;
		ability.Cost = 0;
		ability.IsBanishedOnUse = true;
		ability.IsEquipment = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Equipment card in the PirateBoots shape, built with DaggerEffect.
	/// </summary>
	public static AbilityData Dagger()
	{
		AbilityData ability = new AbilityData();
		var daggerEffect = new DaggerEffect();
		ability.PlaySound1 = Sounds.COMBAT_EQUIP_ITEM;
		daggerEffect.Attach(ability);
		ability.Title = Strings.CARD_DAGGER;
		ability.Sprite = Sprites.CARD_DAGGER;
		ability.SplashColor = Colors.ABILITY_EQUIPMENT;
		ability.Cost = 0;
		ability.IsBanishedOnUse = true;
		ability.IsEquipment = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Equipment card in the PirateBoots shape, using the CARD_ARMOR sprite.
	/// </summary>
	public static AbilityData PlateArmor()
	{
		AbilityData ability = new AbilityData();
		var plateArmor = new PlateArmorEffect();
		ability.PlaySound1 = Sounds.COMBAT_EQUIP_ITEM;
		plateArmor.Attach(ability);
		ability.Title = Strings.CARD_PLATE_ARMOR;
		ability.Sprite = Sprites.CARD_ARMOR;
		ability.SplashColor = Colors.ABILITY_EQUIPMENT;
		ability.Cost = 0;
		ability.IsBanishedOnUse = true;
		ability.IsEquipment = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Equipment card in the PirateBoots shape, built with StaffEffect.
	/// </summary>
	public static AbilityData Staff()
	{
		AbilityData ability = new AbilityData();
		var staff = new StaffEffect();
		ability.PlaySound1 = Sounds.COMBAT_EQUIP_ITEM;
		staff.Attach(ability);
		ability.Title = Strings.CARD_STAFF;
		ability.Sprite = Sprites.CARD_STAFF;
		ability.SplashColor = Colors.ABILITY_EQUIPMENT;
		ability.Cost = 0;
		ability.IsBanishedOnUse = true;
		ability.IsEquipment = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Defensive card costing 2 that also sets a Description.
	/// </summary>
	public static AbilityData Block()
	{
		AbilityData ability = new AbilityData();
		var blockEffect = new BlockEffect();
		// The only effect setting written ahead of Attach in this class; IronSkin instead writes
		// its effect's values after Attach.
		blockEffect.BaseBlockAmount = 3;
		ability.PlaySound1 = Sounds.COMBAT_BUFF_DEFENSIVE;
		blockEffect.Attach(ability);
		ability.Title = Strings.CARD_BLOCK;
		ability.Sprite = Sprites.CARD_BLOCK;
		ability.SplashColor = Colors.ABILITY_DEFENSIVE;
		ability.Description = Strings.CARD_BLOCK_DESCRIPTION;
		ability.SplashColor = Colors.ABILITY_DEFENSIVE;
		ability.Cost = 2;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Defensive card costing 1 that also sets a Description.
	/// </summary>
	public static AbilityData Dodge()
	{
		AbilityData ability = new AbilityData();
		var dodgeEffect = new DodgeEffect();
		ability.PlaySound1 = Sounds.COMBAT_BUFF_NEUTRAL;
		dodgeEffect.Attach(ability);
		ability.Title = Strings.CARD_DODGE;
		ability.Sprite = Sprites.CARD_DODGE;
		ability.SplashColor = Colors.ABILITY_DEFENSIVE;
		ability.Description = Strings.CARD_DODGE_DESCRIPTION;
		ability.Cost = 1;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Alias that returns a new Slash card; AbilityWithName("Attack") therefore yields a Slash card
	/// whose Identifier is "Attack".
	/// </summary>
	public static AbilityData Attack()
	{
		return Slash();
	}

	/// <summary>
	/// Physical card costing 3. It assigns Effect, Sprite and SplashColor before Attach, so those
	/// three are already in place when the effect is attached.
	/// </summary>
	public static AbilityData Slash()
	{
		AbilityData ability = new AbilityData();
		var slashEffect = new SlashEffect();
		ability.Sprite = Sprites.CARD_SLASH;
		ability.SplashColor = Colors.ABILITY_OFFENSE;
		ability.Effect = slashEffect;
		ability.PlaySound1 = Sounds.COMBAT_ATTACK_BLADE;
		slashEffect.Attach(ability);
		ability.Title = Strings.CARD_SLASH;
		ability.Cost = 3;
		ability.DamageType = DamageType.Physical;
		return ability;
	}

	/// <summary>
	/// Dark card costing 3 that uses COLOR_SICK_GREEN instead of an ABILITY_ colour. It shares the
	/// COMBAT_SPELL_METEORFALL sound with Meteorfall.
	/// </summary>
	public static AbilityData Doom()
	{
		AbilityData ability = new AbilityData();
		var doom = new Doom();
		ability.Sprite = Sprites.CARD_NUCLEAR;
		ability.SplashColor = Colors.COLOR_SICK_GREEN;
		ability.Effect = doom;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_METEORFALL;
		doom.Attach(ability);
		ability.Title = Strings.CARD_DOOM;
		ability.Cost = 3;
		ability.DamageType = DamageType.Dark;
		return ability;
	}

	/// <summary>
	/// Spell with both Cost 4 and one charge. Like SoulLink, it never assigns CostType, and it uses
	/// COLOR_SPLASH_SHADOW rather than ABILITY_SHADOW.
	/// </summary>
	public static AbilityData Ritual()
	{
		Spell spell = new Spell();
		var ritual = new Ritual();
		spell.Sprite = Sprites.CARD_RITUAL;
		spell.SplashColor = Colors.COLOR_SPLASH_SHADOW;
		spell.Effect = ritual;
		spell.PlaySound1 = Sounds.COMBAT_SPELL_DARK;
		ritual.Attach(spell);
		spell.Title = Strings.CARD_RITUAL;
		spell.Cost = 4;
		spell.Charges = new Stat(1);
		spell.DamageType = DamageType.None;
		return spell;
	}

	/// <summary>
	/// Physical card costing 3, with Effect, Sprite and SplashColor set before Attach.
	/// </summary>
	public static AbilityData PiercingStrike()
	{
		AbilityData ability = new AbilityData();
		var piercingStrike = new PiercingStrike();
		ability.Sprite = Sprites.CARD_PIERCING_STRIKE;
		ability.SplashColor = Colors.ABILITY_OFFENSE;
		ability.Effect = piercingStrike;
		ability.PlaySound1 = Sounds.COMBAT_ATTACK_BLADE;
		piercingStrike.Attach(ability);
		ability.Title = Strings.CARD_PIERCING_STRIKE;
		ability.Cost = 3;
		ability.DamageType = DamageType.Physical;
		return ability;
	}

	/// <summary>
	/// Stamina card costing 2 that sets AiRechargesSpells. Like CacklingLaugh and ArcaneBarrage, it
	/// assigns no sound.
	/// </summary>
	public static AbilityData Meditate()
	{
		AbilityData ability = new AbilityData();
		var meditateEffect = new MeditateEffect();
		ability.Sprite = Sprites.CARD_MEDITATE;
		ability.Effect = meditateEffect;
		meditateEffect.Attach(ability);
		ability.Title = Strings.CARD_MEDITATE;
		ability.SplashColor = Colors.ABILITY_MANA;
		ability.Cost = 2;
		ability.CostType = CostType.Stamina;
		ability.AiRechargesSpells = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Plain AbilityData with CostType Mana and Cost 0, so it has a mana cost type but no Charges.
	/// It also sets AiRechargesSpells.
	/// </summary>
	public static AbilityData MindsEye()
	{
		AbilityData ability = new AbilityData();
		var mindsEye = new MindsEye();
		ability.Sprite = Sprites.CARD_MINDSEYE;
		ability.Effect = mindsEye;
		ability.PlaySound1 = Sounds.COMBAT_MEDITATE;
		mindsEye.Attach(ability);
		ability.Title = Strings.CARD_MINDS_EYE;
		ability.SplashColor = Colors.ABILITY_MANA;
		ability.Cost = 0;
		ability.CostType = CostType.Mana;
		ability.AiRechargesSpells = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Two-charge Fire spell with CostType and Effect written before Attach.
	/// </summary>
	public static AbilityData Fireball()
	{
		Spell ability = new Spell();
		var fireball = new FireballEffect();
		ability.Sprite = Sprites.CARD_FIREBALL;
		ability.CostType = CostType.Mana;
		ability.Effect = fireball;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_FIRE;
		fireball.Attach(ability);
		ability.Title = Strings.CARD_FIREBALL;
		ability.SplashColor = Colors.ABILITY_FIRE;
		ability.Charges = new Stat(2);
		ability.DamageType = DamageType.Fire;
		return ability;
	}

	/// <summary>
	/// Three-charge spell with two sounds. It uses the CARD_BLESSING sprite, which the Blessing
	/// card also uses.
	/// </summary>
	public static AbilityData HanasProtection()
	{
		Spell ability = new Spell();
		var hanasProtection = new HanasProtection();
		ability.Sprite = Sprites.CARD_BLESSING;
		ability.CostType = CostType.Mana;
		ability.Effect = hanasProtection;
		ability.PlaySound1 = Sounds.COMBAT_HEAL;
		ability.PlaySound2 = Sounds.COMBAT_BUFF_DEFENSIVE;
		hanasProtection.Attach(ability);
		ability.Title = Strings.CARD_HANAS_PROTECTION;
		ability.SplashColor = Colors.ABILITY_UTILITY;
		ability.Charges = new Stat(3);
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Two-charge Cosmic spell. It borrows the CARD_ARCANEBARRAGE sprite of ArcaneBarrage.
	/// </summary>
	public static AbilityData ArcaneShock()
	{
		Spell ability = new Spell();
		var arcaneShock = new ArcaneShock();
		ability.Sprite = Sprites.CARD_ARCANEBARRAGE;
		ability.CostType = CostType.Mana;
		ability.Effect = arcaneShock;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_ELECTRICITY;
		arcaneShock.Attach(ability);
		ability.Title = Strings.CARD_ARCANE_SHOCK;
		ability.SplashColor = Colors.ABILITY_ICE;
		ability.Charges = new Stat(2);
		ability.DamageType = DamageType.Cosmic;
		return ability;
	}

	/// <summary>
	/// Three-charge Dark spell in the mana colour. It borrows the CARD_HEMORRHAGE sprite of
	/// Hemorrhage.
	/// </summary>
	public static AbilityData SapMana()
	{
		Spell ability = new Spell();
		var sapMana = new SapMana();
		ability.Sprite = Sprites.CARD_HEMORRHAGE;
		ability.CostType = CostType.Mana;
		ability.Effect = sapMana;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_DARK;
		sapMana.Attach(ability);
		ability.Title = Strings.CARD_SAP_MANA;
		ability.SplashColor = Colors.ABILITY_MANA;
		ability.Charges = new Stat(3);
		ability.DamageType = DamageType.Dark;
		return ability;
	}

	/// <summary>
	/// Single-charge Dark spell whose second sound is the self-damage sound. It shares the CARD_HEX
	/// sprite with Hex.
	/// </summary>
	public static AbilityData ShadowPact()
	{
		Spell ability = new Spell();
		var shadowPact = new ShadowPact();
		ability.Sprite = Sprites.CARD_HEX;
		ability.CostType = CostType.Mana;
		ability.Effect = shadowPact;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_DARK;
		ability.PlaySound2 = Sounds.COMBAT_SELF_DAMAGE;
		shadowPact.Attach(ability);
		ability.Title = Strings.CARD_SHADOW_PACT;
		ability.SplashColor = Colors.ABILITY_SHADOW;
		ability.Charges = new Stat(1);
		ability.DamageType = DamageType.Dark;
		return ability;
	}

	/// <summary>
	/// Single-charge Dark spell. Its meteorfall sound is shared with Doom.
	/// </summary>
	public static AbilityData Meteorfall()
	{
		Spell ability = new Spell();
		var meteorfall = new Meteorfall();
		ability.Sprite = Sprites.CARD_METEORFALL;
		ability.CostType = CostType.Mana;
		ability.Effect = meteorfall;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_METEORFALL;
		ability.PlaySound2 = Sounds.COMBAT_BUFF_OFFENSIVE;
		meteorfall.Attach(ability);
		ability.Title = Strings.CARD_METEORFALL;
		ability.SplashColor = Colors.ABILITY_SHADOW;
		ability.Charges = new Stat(1);
		ability.DamageType = DamageType.Dark;
		return ability;
	}

	/// <summary>
	/// Single-charge Fire spell.
	/// </summary>
	public static AbilityData DragonBreath()
	{
		Spell ability = new Spell();
		var dragonBreath = new DragonBreathEffect();
		ability.Sprite = Sprites.CARD_DRAGONBREATH;
		ability.CostType = CostType.Mana;
		ability.Effect = dragonBreath;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_FIRE;
		dragonBreath.Attach(ability);
		ability.Title = Strings.CARD_DRAGON_BREATH;
		ability.SplashColor = Colors.ABILITY_FIRE;
		ability.Charges = new Stat(1);
		ability.DamageType = DamageType.Fire;
		return ability;
	}

	/// <summary>
	/// Two-charge spell with Wind damage in the electricity colour; Zap is the other Wind card.
	/// </summary>
	public static AbilityData LightningStorm()
	{
		Spell ability = new Spell();
		var lightningStorm = new LightningStormEffect();
		ability.Sprite = Sprites.CARD_LIGHTNINGSTORM;
		ability.CostType = CostType.Mana;
		ability.Effect = lightningStorm;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_ELECTRICITY;
		lightningStorm.Attach(ability);
		ability.Title = Strings.CARD_LIGHTNING_STORM;
		ability.SplashColor = Colors.ABILITY_ELECTRICITY;
		ability.Charges = new Stat(2);
		ability.DamageType = DamageType.Wind;
		return ability;
	}

	/// <summary>
	/// Three-charge spell that carries Fire damage but uses the defensive colour and the defensive
	/// buff sound.
	/// </summary>
	public static AbilityData FireShield()
	{
		Spell ability = new Spell();
		var fireshieldEffect = new FireshieldEffect();
		ability.Sprite = Sprites.CARD_FIRESHIELD;
		ability.CostType = CostType.Mana;
		ability.Effect = fireshieldEffect;
		ability.PlaySound1 = Sounds.COMBAT_BUFF_DEFENSIVE;
		fireshieldEffect.Attach(ability);
		ability.Title = Strings.CARD_FIRE_SHIELD;
		ability.SplashColor = Colors.ABILITY_DEFENSIVE;
		ability.Charges = new Stat(3);
		ability.DamageType = DamageType.Fire;
		return ability;
	}

	/// <summary>
	/// The effect is FearTheReaperEffect and the title is CARD_FEAR_THE_REAPER; the lookup key is
	/// "Reap". It is a single-charge Dark spell.
	/// </summary>
	public static AbilityData Reap()
	{
		Spell ability = new Spell();
		var fearTheReaperEffect = new FearTheReaperEffect();
		ability.Sprite = Sprites.CARD_FEAR_THE_REAPER;
		ability.CostType = CostType.Mana;
		ability.Effect = fearTheReaperEffect;
		ability.PlaySound1 = Sounds.COMBAT_HEAL;
		ability.PlaySound2 = Sounds.COMBAT_ATTACK_BLADE;
		fearTheReaperEffect.Attach(ability);
		ability.Title = Strings.CARD_FEAR_THE_REAPER;
		ability.SplashColor = Colors.ABILITY_FIRE;
		ability.Charges = new Stat(1);
		ability.DamageType = DamageType.Dark;
		return ability;
	}

	/// <summary>
	/// Single-charge Ice spell with the offensive buff sound.
	/// </summary>
	public static AbilityData IcyTouch()
	{
		Spell ability = new Spell();
		var icyTouchEffect = new IcyTouchEffect();
		ability.Sprite = Sprites.CARD_ICY_TOUCH;
		ability.CostType = CostType.Mana;
		ability.Effect = icyTouchEffect;
		ability.PlaySound1 = Sounds.COMBAT_BUFF_OFFENSIVE;
		icyTouchEffect.Attach(ability);
		ability.Title = Strings.CARD_ICY_TOUCH;
		ability.SplashColor = Colors.ABILITY_ICE;
		ability.Charges = new Stat(1);
		ability.DamageType = DamageType.Ice;
		return ability;
	}

	/// <summary>
	/// Three-charge heal spell that sets AiRestoresHealth.
	/// </summary>
	public static AbilityData Heal()
	{
		Spell ability = new Spell();
		var healEffect = new HealEffect();
		ability.Sprite = Sprites.CARD_HEAL;
		ability.CostType = CostType.Mana;
		ability.PlaySound1 = Sounds.COMBAT_HEAL;
		ability.Effect = healEffect;
		healEffect.Attach(ability);
		ability.Title = Strings.CARD_HEAL;
		ability.SplashColor = Colors.ABILITY_HOLY;
		ability.CostType = CostType.Mana;
		ability.Charges = new Stat(3);
		ability.AiRestoresHealth = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Three-charge spell with Light damage and two sounds.
	/// </summary>
	public static AbilityData BlindingLight()
	{
		Spell ability = new Spell();
		var blindingLightEffect = new BlindingLightEffect();
		ability.Sprite = Sprites.CARD_BLINDINGLIGHT;
		ability.CostType = CostType.Mana;
		ability.Effect = blindingLightEffect;
		ability.PlaySound1 = Sounds.COMBAT_BUFF_NEUTRAL;
		ability.PlaySound2 = Sounds.COMBAT_SPELL_FIRE;
		blindingLightEffect.Attach(ability);
		ability.Title = Strings.CARD_BLINDING_LIGHT;
		ability.SplashColor = Colors.ABILITY_HOLY;
		ability.Charges = new Stat(3);
		ability.DamageType = DamageType.Light;
		return ability;
	}

	/// <summary>
	/// Single-charge heal spell that sets AiRestoresHealth. Its CostType is assigned only after
	/// Attach, so during Attach it still holds the value a new Spell starts with.
	/// </summary>
	public static AbilityData GreaterHeal()
	{
		Spell ability = new Spell();
		var greaterHealEffect = new GreaterHeal();
		ability.Sprite = Sprites.CARD_GREATERHEAL;
		ability.Effect = greaterHealEffect;
		ability.PlaySound1 = Sounds.COMBAT_HEAL;
		ability.PlaySound2 = Sounds.COMBAT_BUFF_NEUTRAL;
		greaterHealEffect.Attach(ability);
		ability.Title = Strings.CARD_GREATER_HEAL;
		ability.SplashColor = Colors.ABILITY_HOLY;
		ability.CostType = CostType.Mana;
		ability.Charges = new Stat(1);
		ability.AiRestoresHealth = true;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Three-charge spell with no damage type. Its CostType is assigned only after Attach.
	/// </summary>
	public static AbilityData ManaShield()
	{
		Spell ability = new Spell();
		var manashieldEffect = new ManaShieldEffect();
		ability.Sprite = Sprites.CARD_MANASHIELD;
		ability.Effect = manashieldEffect;
		ability.PlaySound1 = Sounds.COMBAT_BUFF_DEFENSIVE;
		manashieldEffect.Attach(ability);
		ability.Title = Strings.CARD_MANASHIELD;
		ability.SplashColor = Colors.ABILITY_DEFENSIVE;
		ability.CostType = CostType.Mana;
		ability.Charges = new Stat(3); 
		ability.DamageType = DamageType.None;
		return ability;
	}


	/// <summary>
	/// Three-charge spell in the holy colour with no damage type.
	/// </summary>
	public static AbilityData EnchantWeapon()
	{
		Spell ability = new Spell();
		var enchantWeapon = new EnchantWeaponEffect();
		ability.Sprite = Sprites.CARD_ENCHANTWEAPON;
		ability.CostType = CostType.Mana;
		ability.Effect = enchantWeapon;
		ability.PlaySound1 = Sounds.COMBAT_BUFF_NEUTRAL;
		enchantWeapon.Attach(ability);
		ability.Title = Strings.CARD_ENCHANT_WEAPON;
		ability.SplashColor = Colors.ABILITY_HOLY;
		ability.CostType = CostType.Mana;
		ability.Charges = new Stat(3); 
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Two-charge spell with Light damage and the fire spell sound.
	/// </summary>
	public static AbilityData Smite()
	{
		Spell ability = new Spell();
		var smiteEffect = new SmiteEffect();
		ability.Sprite = Sprites.CARD_SMITE;
		ability.CostType = CostType.Mana;
		ability.Effect = smiteEffect;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_FIRE;
		smiteEffect.Attach(ability);
		ability.Title = Strings.CARD_SMITE;
		ability.SplashColor = Colors.ABILITY_HOLY;
		ability.CostType = CostType.Mana;
		ability.Charges = new Stat(2); 
		ability.DamageType = DamageType.Light;
		return ability;
	}

	/// <summary>
	/// Spell with both Cost 6 and two charges, the highest Cost in this class. It assigns no sound
	/// and deals Cosmic damage.
	/// </summary>
	public static AbilityData ArcaneBarrage()
	{
		Spell ability = new Spell();
		var arcaneREffect = new ArcaneBarrageEffect();
		ability.Sprite = Sprites.CARD_ARCANEBARRAGE;
		ability.CostType = CostType.Mana;
		ability.Effect = arcaneREffect;
		arcaneREffect.Attach(ability);
		ability.Title = Strings.CARD_ARCANEBARRAGE;
		ability.SplashColor = Colors.ABILITY_OFFENSE;
		ability.Cost = 6;
		ability.CostType = CostType.Mana;
		ability.Charges = new Stat(2); 
		ability.DamageType = DamageType.Cosmic;
		return ability;
	}

	/// <summary>
	/// Single-charge Fire spell with a second, no-damage debuff sound.
	/// </summary>
	public static AbilityData Inferno()
	{
		Spell ability = new Spell();
		var infernoEffect = new InfernoEffect();
		ability.Sprite = Sprites.CARD_INFERNO;
		ability.CostType = CostType.Mana;
		ability.Effect = infernoEffect;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_FIRE;
		ability.PlaySound2 = Sounds.COMBAT_DEBUFF_NO_DAMAGE;
		infernoEffect.Attach(ability);
		ability.Title = Strings.CARD_INFERNO;
		ability.SplashColor = Colors.ABILITY_FIRE;
		ability.DamageType = DamageType.Fire;
		ability.Charges = new Stat(1); 
		return ability;
	}

	/// <summary>
	/// Spell with Cost 4 and three charges, dealing Wind damage.
	/// </summary>
	public static AbilityData Zap()
	{
		Spell ability = new Spell();
		var zapEffect = new ZapEffect();
		ability.Sprite = Sprites.CARD_ZAP;
		ability.CostType = CostType.Mana;
		ability.Effect = zapEffect;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_ELECTRICITY;
		zapEffect.Attach(ability);
		ability.Title = Strings.CARD_ZAP;
		ability.SplashColor = Colors.ABILITY_ELECTRICITY;
		ability.Cost = 4;
		ability.CostType = CostType.Mana;
		ability.DamageType = DamageType.Wind;
		ability.Charges = new Stat(3); 
		return ability;
	}

	/// <summary>
	/// Spell with Cost 2 and two charges, dealing Ice damage, with both sounds written before the
	/// sprite.
	/// </summary>
	public static AbilityData IceBolt()
	{
		Spell ability = new Spell();
		var iceBoltEffect = new IceBoltEffect();
		ability.PlaySound1 = Sounds.COMBAT_SPELL_ICE;
		ability.PlaySound2 = Sounds.COMBAT_DEBUFF_NO_DAMAGE;
		ability.Sprite = Sprites.CARD_ICE_BOLT;
		ability.CostType = CostType.Mana;
		ability.Effect = iceBoltEffect;
		iceBoltEffect.Attach(ability);
		ability.Title = Strings.CARD_ICE_BOLT;
		ability.SplashColor = Colors.ABILITY_ICE;
		ability.Cost = 2;
		ability.CostType = CostType.Mana;
		ability.DamageType = DamageType.Ice;
		ability.Charges = new Stat(2); 
		return ability;
	}

	/// <summary>
	/// Plain AbilityData with CostType Mana and Cost 0. It also sets TimeUsedWhenDrawn to 0.
	/// </summary>
	public static AbilityData ForceOfWill()
	{
		AbilityData ability = new AbilityData();
		var forceOfWillEffect = new ForceOfWillEffect();
		ability.Sprite = Sprites.CARD_FORCE_OF_WILL;
		ability.CostType = CostType.Mana;
		ability.Effect = forceOfWillEffect;
		ability.PlaySound1 = Sounds.COMBAT_MEDITATE;
		forceOfWillEffect.Attach(ability);
		ability.Title = Strings.CARD_FORCE_OF_WILL;
		ability.SplashColor = Colors.ABILITY_UTILITY;
		ability.Cost = 0;
		ability.CostType = CostType.Mana;
		ability.TimeUsedWhenDrawn = 0;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Stamina card costing 3 with no damage type.
	/// </summary>
	public static AbilityData QuickCast()
	{
		AbilityData ability = new AbilityData();
		var quickCastEffect = new QuickcastEffect();
		ability.Sprite = Sprites.CARD_QUICKCAST;
		ability.CostType = CostType.Stamina;
		ability.Effect = quickCastEffect;
		ability.PlaySound1 = Sounds.COMBAT_MEDITATE;
		quickCastEffect.Attach(ability);
		ability.Title = Strings.CARD_QUICK_CAST;
		ability.SplashColor = Colors.ABILITY_UTILITY;
		ability.Cost = 3;
		ability.CostType = CostType.Stamina;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Spell with Cost 2 and three charges. CostType is written only after Attach.
	/// </summary>
	public static AbilityData Shatter()
	{
		Spell ability = new Spell();
		var shatterEffect = new ShatterEffect();
		ability.Sprite = Sprites.CARD_SHATTER;
		ability.Effect = shatterEffect;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_ICE;
		shatterEffect.Attach(ability);
		ability.Title = Strings.CARD_SHATTER;
		ability.SplashColor = Colors.ABILITY_ICE;
		ability.Cost = 2;
		ability.CostType = CostType.Mana;
		ability.Charges = new Stat(3); 
		ability.DamageType = DamageType.Ice;
		return ability;
	}

	//ANIMALS -----
	public static AbilityData TailWhip()
	{
		// Physical stamina card costing 3. Its sprite constant is TAILWHIP, without the CARD_
		// prefix the other sprites use.
		AbilityData ability = new AbilityData();
		var tailWhipEffect = new TailWhipEffect();
		ability.Sprite = Sprites.TAILWHIP;
		ability.Effect = tailWhipEffect;
		ability.PlaySound1 = Sounds.COMBAT_DEBUFF_WITH_DAMAGE;
		tailWhipEffect.Attach(ability);
		ability.Title = Strings.CARD_TAIL_WHIP;
		ability.SplashColor = Colors.ABILITY_OFFENSE;
		ability.Cost = 3;
		ability.CostType = CostType.Stamina;
		ability.DamageType = DamageType.Physical;
		return ability;
	}

	/// <summary>
	/// Stamina card costing 3 with the meditate sound and then a neutral buff sound.
	/// </summary>
	public static AbilityData TakeFlight()
	{
		AbilityData ability = new AbilityData();
		var takeFlightEffect = new TakeFlightEffect();
		ability.Sprite = Sprites.CARD_TAKEFLIGHT;
		ability.CostType = CostType.Stamina;
		ability.Effect = takeFlightEffect;
		ability.PlaySound1 = Sounds.COMBAT_MEDITATE;
		ability.PlaySound2 = Sounds.COMBAT_BUFF_NEUTRAL;
		takeFlightEffect.Attach(ability);
		ability.Title = Strings.CARD_TAKE_FLIGHT;
		ability.SplashColor = Colors.ABILITY_UTILITY;
		ability.Cost = 3;
		ability.CostType = CostType.Stamina;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Defensive stamina card costing 2.
	/// </summary>
	public static AbilityData ToughHide()
	{
		AbilityData ability = new AbilityData();
		var toughhideEffect = new ToughHideEffect();
		ability.Sprite = Sprites.CARD_TOUGHHIDE;
		ability.CostType = CostType.Stamina;
		ability.Effect = toughhideEffect;
		ability.PlaySound1 = Sounds.COMBAT_BUFF_DEFENSIVE;
		toughhideEffect.Attach(ability);
		ability.Title = Strings.CARD_TOUGH_HIDE;
		ability.SplashColor = Colors.ABILITY_DEFENSIVE;
		ability.Cost = 2;
		ability.CostType = CostType.Stamina;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Single-charge Ice spell with a second, no-damage debuff sound.
	/// </summary>
	public static AbilityData WinterWinds()
	{
		Spell ability = new Spell();
		var winterwindsEffect = new WinterWindsEffect();
		ability.Sprite = Sprites.CARD_WINTER_WINDS;
		ability.CostType = CostType.Mana;
		ability.Effect = winterwindsEffect;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_ICE;
		ability.PlaySound2 = Sounds.COMBAT_DEBUFF_NO_DAMAGE;
		winterwindsEffect.Attach(ability);
		ability.Title = Strings.CARD_WINTER_WINDS;
		ability.SplashColor = Colors.ABILITY_ICE;
		ability.CostType = CostType.Mana;
		ability.Charges = new Stat(1); 
		ability.DamageType = DamageType.Ice;
		return ability;
	}

	/// <summary>
	/// Three-charge spell with Dark damage, the shadow colour and the fire spell sound. Pickpocket
	/// reuses its sprite.
	/// </summary>
	public static AbilityData Shadowburn()
	{
		Spell ability = new Spell();
		var shadowBurnEffect = new ShadowBurnEffect();
		ability.Sprite = Sprites.CARD_SHADOWBURN;
		ability.CostType = CostType.Mana;
		ability.Effect = shadowBurnEffect;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_FIRE;
		shadowBurnEffect.Attach(ability);
		ability.Title = Strings.CARD_SHADOWBURN;
		ability.SplashColor = Colors.ABILITY_SHADOW;
		ability.Charges = new Stat(3); 
		ability.DamageType = DamageType.Dark;
		return ability;
	}

	/// <summary>
	/// Spell with Cost 3 and three charges, playing COMBAT_SPELL_HEX as its second sound. It deals
	/// no damage type.
	/// </summary>
	public static AbilityData Hex()
	{
		Spell ability = new Spell();
		var hexEffect = new HexEffect();
		ability.Sprite = Sprites.CARD_HEX;
		ability.CostType = CostType.Mana;
		ability.Effect = hexEffect;
		ability.PlaySound1 = Sounds.COMBAT_SPELL_DARK;
		ability.PlaySound2 = Sounds.COMBAT_SPELL_HEX;
		hexEffect.Attach(ability);
		ability.Title = Strings.CARD_HEX;
		ability.SplashColor = Colors.ABILITY_UTILITY;
		ability.Cost = 3;
		ability.CostType = CostType.Mana;
		ability.Charges = new Stat(3); 
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Spell with Cost 5 and one charge, with no damage type.
	/// </summary>
	public static AbilityData WitchsBrew()
	{
		Spell ability = new Spell();
		var brewEffect = new WitchsBrewEffect();
		ability.Sprite = Sprites.CARD_WITCHSBREW;
		ability.CostType = CostType.Mana;
		ability.Effect = brewEffect;
		ability.PlaySound1 = Sounds.COMBAT_DEBUFF_NO_DAMAGE;
		brewEffect.Attach(ability);
		ability.Title = Strings.CARD_WITCHSBREW;
		ability.SplashColor = Colors.ABILITY_UTILITY;
		ability.Cost = 5;
		ability.CostType = CostType.Mana;
		ability.Charges = new Stat(1); 
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Zero-cost Dark card with CostType Mana. IsBanishedOnUse, IsDestroyedAfterBattle and
	/// IsDestroyedOnUse are all set to true; it is the only recipe here that sets all three.
	/// </summary>
	public static AbilityData Curse()
	{
		AbilityData ability = new AbilityData();
		var curse = new CurseEffect();
		ability.Sprite = Sprites.CARD_CURSE;
		ability.CostType = CostType.Mana;
		ability.Effect = curse;
		ability.IsBanishedOnUse = true;
		ability.PlaySound1 = Sounds.COMBAT_SELF_DAMAGE;
		curse.Attach(ability);
		ability.Title = Strings.CARD_CURSE;
		ability.SplashColor = Colors.ABILITY_UTILITY;
		ability.IsDestroyedAfterBattle = true;
		ability.IsDestroyedOnUse = true;
		ability.Cost = 0;
		ability.DamageType = DamageType.Dark;
		return ability;
	}

	/// <summary>
	/// Zero-cost stamina card that sets IsDestroyedOnUse and IsDestroyedAfterBattle but not
	/// IsBanishedOnUse, unlike Curse.
	/// </summary>
	public static AbilityData Blessing()
	{
		AbilityData ability = new AbilityData();
		var blessing = new Blessing();
		ability.Sprite = Sprites.CARD_BLESSING;
		ability.CostType = CostType.Stamina;
		ability.Effect = blessing;
		ability.IsDestroyedOnUse = true;
		ability.PlaySound1 = Sounds.COMBAT_HEAL;
		ability.PlaySound2 = Sounds.COMBAT_MEDITATE;
		blessing.Attach(ability);
		ability.Title = Strings.CARD_BLESSING;
		ability.SplashColor = Colors.ABILITY_HOLY;
		ability.IsDestroyedAfterBattle = true;
		ability.IsDestroyedOnUse = true;
		ability.Cost = 0;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Two-charge spell that sets AiRestoresHealth and plays COMBAT_REJUVENATE as its second sound.
	/// </summary>
	public static AbilityData Rejuvenate()
	{
		Spell ability = new Spell();
		var rejuvenate = new Rejuvenate();
		ability.Sprite = Sprites.CARD_REJUVENATE;
		ability.CostType = CostType.Mana;
		ability.Effect = rejuvenate;
		ability.PlaySound1 = Sounds.COMBAT_MEDITATE;
		ability.PlaySound2 = Sounds.COMBAT_REJUVENATE;
		rejuvenate.Attach(ability);
		ability.Title = Strings.CARD_REJUVENATE;
		ability.AiRestoresHealth = true;
		ability.SplashColor = Colors.ABILITY_HOLY;
		ability.Charges = new Stat(2);
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Non-Spell card costing 4 with Light damage, a heal sound and then a blunt sound.
	/// </summary>
	public static AbilityData HolyStrike()
	{
		AbilityData ability = new AbilityData();
		var holyStrike = new HolyStrikeEffect();
		ability.Effect = holyStrike;
		ability.Sprite = Sprites.CARD_HOLY_STRIKE;
		ability.PlaySound1 = Sounds.COMBAT_HEAL;
		ability.PlaySound2 = Sounds.COMBAT_BLUNT;
		holyStrike.Attach(ability);
		ability.Title = Strings.CARD_HOLY_STRIKE;
		ability.SplashColor = Colors.ABILITY_HOLY;
		ability.Cost = 4;
		ability.DamageType = DamageType.Light;
		return ability;
	}

	/// <summary>
	/// Physical card costing 3; it is the only recipe here that sets AiRecommendedCardsPlayed, to
	/// 2.
	/// </summary>
	public static AbilityData Eviscerate()
	{
		AbilityData ability = new AbilityData();
		var eviscerateEffect = new  EviscerateEffect();
		ability.Effect = eviscerateEffect;
		ability.Sprite = Sprites.CARD_EVISCERATE;
		ability.PlaySound1 = Sounds.COMBAT_ATTACK_BLADE;
		eviscerateEffect.Attach(ability);
		ability.Title = Strings.CARD_EVISCERATE;
		ability.SplashColor = Colors.ABILITY_SHADOW;
		ability.Cost = 3;
		ability.AiRecommendedCardsPlayed = 2;
		ability.DamageType = DamageType.Physical;
		return ability;
	}

	/// <summary>
	/// Defensive card costing 1 whose effect is configured after the card is complete.
	/// </summary>
	public static AbilityData IronSkin()
	{
		AbilityData ability = new AbilityData();
		var ironSkin = new IronSkinEffect();
		ability.Effect = ironSkin;
		ability.Sprite = Sprites.CARD_IRON_SKIN;
		ability.PlaySound1 = Sounds.COMBAT_BUFF_DEFENSIVE;
		ironSkin.Attach(ability);
		ability.Title = Strings.CARD_IRONSKIN;
		ability.SplashColor = Colors.ABILITY_DEFENSIVE;
		ability.Cost = 1;
		ability.DamageType = DamageType.None;
		// Amount and Duration are written last, after Attach and after Effect points at ironSkin.
		// If Attach reads these values, it sees what a new IronSkinEffect starts with, not 1.
		ironSkin.Amount = 1;
		ironSkin.Duration = 1;
		return ability;
	}

	/// <summary>
	/// Alias that returns a new PoisonDagger card; through AbilityWithName its Identifier becomes
	/// "Poison".
	/// </summary>
	public static AbilityData Poison()
	{
		return PoisonDagger();
	}

	/// <summary>
	/// Card costing 4 with Earth damage in the poison colour. Poison also builds its card here.
	/// </summary>
	public static AbilityData PoisonDagger()
	{
		AbilityData ability = new AbilityData();
		var poison = new PoisonDaggerEffect();
		ability.Effect = poison;
		ability.Sprite = Sprites.CARD_POISON_DAGGER;
		ability.PlaySound1 = Sounds.COMBAT_DEBUFF_NO_DAMAGE;
		poison.Attach(ability);
		ability.Title = Strings.CARD_POISON_DAGGER_NOSUB;
		ability.SplashColor = Colors.ABILITY_POISON;
		ability.Cost = 4;
		ability.DamageType = DamageType.Earth;
		return ability;
	}

	/// <summary>
	/// Physical card costing 2, built with an effect of type HamstringAbility.
	/// </summary>
	public static AbilityData Hamstring()
	{
		AbilityData ability = new AbilityData();
		var hamstring = new HamstringAbility();
		ability.Effect = hamstring;
		ability.Sprite = Sprites.CARD_HAMSTRING;
		ability.PlaySound1 = Sounds.COMBAT_DEBUFF_WITH_DAMAGE;
		hamstring.Attach(ability);
		ability.Title = Strings.CARD_HAMSTRING;
		ability.SplashColor = Colors.ABILITY_DEFENSIVE;
		ability.Cost = 2;
		ability.DamageType = DamageType.Physical;
		return ability;
	}

	/// <summary>
	/// Variant card built on top of a finished Hamstring card.
	/// </summary>
	public static AbilityData Sludge()
	{
		// Effect, Sprite, Cost 2 and the attached HamstringAbility all carry over from
		// Hamstring(). PlaySound1 and SplashColor are set to the values Hamstring already gave, so
		// only Title and DamageType really change. Attach ran inside Hamstring() before these
		// overrides.
		AbilityData ability = Hamstring();
		ability.Title = Strings.CARD_SLUDGE;
		ability.PlaySound1 = Sounds.COMBAT_DEBUFF_WITH_DAMAGE;
		ability.SplashColor = Colors.ABILITY_DEFENSIVE;
		ability.DamageType = DamageType.Earth;
		return ability;
	}

	/// <summary>
	/// Physical card costing 1 with the animalistic sound shared with Trample.
	/// </summary>
	public static AbilityData Claw()
	{
		AbilityData ability = new AbilityData();
		var claw = new ClawEffect();
		ability.Effect = claw;
		ability.Sprite = Sprites.CARD_CLAW;
		ability.PlaySound1 = Sounds.COMBAT_ANIMALISTIC;
		claw.Attach(ability);
		ability.Title = Strings.CARD_CLAW;
		ability.SplashColor = Colors.ABILITY_OFFENSE;
		ability.Cost = 1;
		ability.DamageType = DamageType.Physical;
		return ability;
	}

	/// <summary>
	/// Utility card costing 1 with no damage type. It shares CARD_CHARGE with FocusedStrike.
	/// </summary>
	public static AbilityData Charge()
	{
		AbilityData ability = new AbilityData();
		var charge = new ChargeEffect();
		ability.Effect = charge;
		ability.Sprite = Sprites.CARD_CHARGE;
		ability.PlaySound1 = Sounds.COMBAT_BUFF_OFFENSIVE;
		charge.Attach(ability);
		ability.Title = Strings.CARD_CHARGE;
		ability.SplashColor = Colors.ABILITY_UTILITY;
		ability.Cost = 1;
		ability.DamageType = DamageType.None;
		return ability;
	}


	/// <summary>
	/// Physical card costing 3 with a blade sound and then a self-damage sound, plus a Description.
	/// </summary>
	public static AbilityData RecklessStrike()
	{
		AbilityData ability = new AbilityData();
		var recklessStrike = new RecklessStrike();
		ability.Effect = recklessStrike;
		ability.PlaySound1 = Sounds.COMBAT_ATTACK_BLADE;
		ability.PlaySound2 = Sounds.COMBAT_SELF_DAMAGE;
		recklessStrike.Attach(ability);
		ability.Sprite = Sprites.CARD_RECKLESS_STRIKE;
		ability.SplashColor = Colors.ABILITY_OFFENSE;
		ability.Title = Strings.CARD_RECKLESS_STRIKE;
		ability.Description = Strings.CARD_RECKLESS_STRIKE_DESCRIPTION;
		ability.Cost = 3;
		ability.DamageType = DamageType.Physical;
		return ability;
	}


	/// <summary>
	/// Zero-cost card that sets IsDestroyedAfterBattle and IsDestroyedOnUse and a Description. It
	/// borrows the CARD_RECKLESS_STRIKE sprite.
	/// </summary>
	public static AbilityData BurningBlood()
	{
		AbilityData ability = new AbilityData();
		var burningBlood = new BurningBloodEffect();
		ability.Effect = burningBlood;
		ability.PlaySound1 = Sounds.COMBAT_BUFF_NEUTRAL;
		ability.PlaySound2 = Sounds.COMBAT_SELF_DAMAGE;
		burningBlood.Attach(ability);
		ability.Sprite = Sprites.CARD_RECKLESS_STRIKE;
		ability.Title = Strings.CARD_BURNING_BLOOD;
		ability.SplashColor = Colors.ABILITY_OFFENSE;
		ability.IsDestroyedAfterBattle = true;
		ability.IsDestroyedOnUse = true;
		ability.Description = Strings.CARD_BURNING_BLOOD_DESCRIPTION;
		ability.Cost = 0;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Card costing 4 with no damage type and a Description. It also borrows the
	/// CARD_RECKLESS_STRIKE sprite, so three cards share that sprite.
	/// </summary>
	public static AbilityData GiftOfTheDesert()
	{
		AbilityData ability = new AbilityData();
		var desertEffect = new GiftOfTheDesertEffect();
		ability.Effect = desertEffect;
		ability.PlaySound1 = Sounds.COMBAT_DEBUFF_NO_DAMAGE;
		desertEffect.Attach(ability);
		ability.Sprite = Sprites.CARD_RECKLESS_STRIKE;
		ability.Title = Strings.CARD_GIFT_OF_THE_DESERT;
		ability.SplashColor = Colors.ABILITY_OFFENSE;
		ability.Description = Strings.CARD_GIFT_OF_THE_DESERT_DESCRIPTION;
		ability.Cost = 4;
		ability.DamageType = DamageType.None;
		return ability;
	}

	/// <summary>
	/// Resolves a card name to a recipe and returns a new card, or null when the name is empty or
	/// nothing matches. The name must not be null, since name.Length is read first. Example: "Skull
	/// Bash" keeps its capital S, loses its space to become "SkullBash" and finds SkullBash(). Only
	/// the first letter is raised and GetMethod(string) matches case-sensitively, so "skull bash"
	/// becomes "Skullbash" and matches nothing.
	/// </summary>
	public static AbilityData AbilityWithName(string name)
	{
		// An empty name is logged at normal level and returns null without a crash report, unlike
		// the no-match path at the end.
		if (name.Length == 0)
		{
			Debug.Log("Bug?");
			return null;
		}
		// Substring(1) on a one-character name gives an empty string, so "x" becomes "X" and
		// nothing is thrown.
		string prefix = name.Substring(0, 1).ToUpper() + name.Substring(1);
		// Spaces are removed only after capitalising, so with a leading space the space is the
		// upper-cased character: " kick" becomes "kick", which matches no method.
		prefix = prefix.Replace(" ", string.Empty);

		var type = typeof(AbilityFactory);
		// Tries the derived name first and, only if that finds nothing, the whole original name
		// lower-cased with its spaces kept. GetMethod(string) searches public members, which
		// covers every recipe since each one is public static.
		System.Reflection.MethodInfo method = type.GetMethod(prefix) != null ? type.GetMethod(prefix) : type.GetMethod(name.ToLower());
		if (method != null)
		{
			// Invoke with a null target and no arguments calls the parameterless static recipe, so
			// each lookup builds a fresh card, just as a direct call does.
			AbilityData ability = method.Invoke(null, null) as AbilityData;
			// Identifier receives the caller's string as passed, not the resolved method name. So
			// "Attack" yields a Slash card whose Identifier is "Attack", and "Skull Bash" keeps
			// its space.
			ability.Identifier = name; 
			return ability;
		}

		// A failed lookup is reported to Crashlytics as a custom exception carrying the name, then
		// logged as an error before null is returned, so callers must handle that null.
		Fabric.Crashlytics.Crashlytics.RecordCustomException(
			"NoAbilityException",
			name,
			"stack_trace");
		Debug.LogError("NO ABILITY WITH THAT NAME " + name);
		return null;
	}
}
