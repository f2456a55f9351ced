/*
 * Defines the fixed catalogue of starter card bundles, each tying a hero class to a bundle name
 * and three abilities fetched from AbilityFactory by name. The static constructor fills AllBundles
 * once, the first time the class is touched, so every AbilityWithName call runs at that moment.
 * RandomBundleForHero later filters that list by class and picks one entry with the session's
 * shared random generator. The catalogue holds four warrior, three mage, four rogue, three priest
 * and three necromancer bundles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class Bundles
{

    [System.Serializable]
    public class Bundle {
        public HeroClass Hero;
        public string BundleName;
        public AbilityData[] Cards;
    }

	/// <summary>
	/// This list is public and mutable, so other code can add or remove bundles;
	/// RandomBundleForHero sees whatever the list holds when it is called.
	/// </summary>
	public static List<Bundle> AllBundles;

    /// <summary>
    /// Runs once, before the first use of any Bundles member, and builds every bundle eagerly. Each
    /// AbilityWithName result is stored as returned, with no check here, and the list order follows
    /// the Add calls below.
    /// </summary>
    static Bundles()
    {
		AllBundles = new List<Bundle> ();
        // Warrior bundles
        AllBundles.Add(new Bundles.Bundle()
        {
            Hero = HeroClass.warrior,
            BundleName = Strings.BUNDLE_WARRIOR_WAR_PATH,
            Cards = new AbilityData[]
            {
                AbilityFactory.AbilityWithName("Taunt"), 
                AbilityFactory.AbilityWithName("Intimidate"), 
                AbilityFactory.AbilityWithName("Overpower")
            }
        });
        // Bundles for one class sit together, but the grouping is cosmetic: selection filters on
        // Hero, not on position.
        AllBundles.Add(new Bundles.Bundle()
        {
			Hero = HeroClass.warrior,
			BundleName = Strings.BUNDLE_WARRIOR_LIKE_A_ROCK,
			Cards = new AbilityData[]
			{
                AbilityFactory.AbilityWithName("PlateArmor"), 
                AbilityFactory.AbilityWithName("DefensiveStance"), 
                AbilityFactory.AbilityWithName("BramblesFortitude")
			}
		});
		AllBundles.Add(new Bundles.Bundle()
		{
			Hero = HeroClass.warrior,
			BundleName = Strings.BUNDLE_WARRIOR_WEAPON_MASTER,
			Cards = new AbilityData[]
			{
                AbilityFactory.AbilityWithName("Sword"), 
                AbilityFactory.AbilityWithName("Mace"), 
                AbilityFactory.AbilityWithName("Scythe")
			}
		});
		AllBundles.Add(new Bundles.Bundle()
		{
			Hero = HeroClass.warrior,
			BundleName = Strings.BUNDLE_WARRIOR_BARBARIAN,
			Cards = new AbilityData[]
			{
                AbilityFactory.AbilityWithName("BullHorns"), 
                AbilityFactory.AbilityWithName("RecklessStrike"), 
                AbilityFactory.AbilityWithName("SwigOGrog")
			}
		});
		AllBundles.Add(new Bundles.Bundle()
		{
			Hero = HeroClass.mage,
			BundleName = Strings.BUNDLE_MAGE_ICE_KING,
			Cards = new AbilityData[]
			{
                AbilityFactory.AbilityWithName("WinterWinds"), 
                AbilityFactory.AbilityWithName("Shatter"), 
                AbilityFactory.AbilityWithName("IceBolt")
			}
		});
		AllBundles.Add(new Bundles.Bundle()
		{
			Hero = HeroClass.mage,
			BundleName = Strings.BUNDLE_MAGE_COMBUSTION,
			Cards = new AbilityData[]
			{
                AbilityFactory.AbilityWithName("Char"), 
                AbilityFactory.AbilityWithName("Scorch"), 
                AbilityFactory.AbilityWithName("FireShield")
			}
		});
		AllBundles.Add(new Bundles.Bundle()
		{
			Hero = HeroClass.mage,
			BundleName = Strings.BUNDLE_MAGE_SHOCKER,
			Cards = new AbilityData[]
			{
                AbilityFactory.AbilityWithName("Zap"), 
                AbilityFactory.AbilityWithName("LightningStorm"), 
                AbilityFactory.AbilityWithName("ArcaneShock")
			}
		});

        // rogue bundles
		AllBundles.Add(new Bundles.Bundle()
        {
            Hero = HeroClass.rogue,
            BundleName = Strings.BUNDLE_ROGUE_STABBY,
            Cards = new AbilityData[]
            {
                AbilityFactory.AbilityWithName("Stab"),
                AbilityFactory.AbilityWithName("Eviscerate"),
                AbilityFactory.AbilityWithName("Berserk")
            }
        });
        // The same ability name may appear in bundles of different classes, as Sword does here and
        // in the warrior weapon bundle; each appearance makes its own AbilityWithName call.
        AllBundles.Add(new Bundles.Bundle()
        {
			Hero = HeroClass.rogue,
			BundleName = Strings.BUNDLE_ROGUE_BRUISER,
			Cards = new AbilityData[]
			{
				AbilityFactory.AbilityWithName("Sword"),
				AbilityFactory.AbilityWithName("Pickpocket"),
				AbilityFactory.AbilityWithName("Intimidate")
			}
		});
		AllBundles.Add(new Bundles.Bundle()
		{
			Hero = HeroClass.rogue,
			BundleName = Strings.BUNDLE_ROGUE_VIPER_STING,
			Cards = new AbilityData[]
			{
				AbilityFactory.AbilityWithName("SpiderBite"),
				AbilityFactory.AbilityWithName("Kris"),
				AbilityFactory.AbilityWithName("Poison")
			}
		});
		AllBundles.Add(new Bundles.Bundle()
		{
			Hero = HeroClass.rogue,
			BundleName = Strings.BUNDLE_ROGUE_MAGE_SLAYER,
			Cards = new AbilityData[]
			{
				AbilityFactory.AbilityWithName("MageHunter"),
				AbilityFactory.AbilityWithName("Kick"),
				AbilityFactory.AbilityWithName("Ravage")
			}
		});

        // priest bundles
		AllBundles.Add(new Bundles.Bundle()
        {
            Hero = HeroClass.priest,
            BundleName = Strings.BUNDLE_PRIEST_HOLY,
            Cards = new AbilityData[]
            {
                AbilityFactory.AbilityWithName("Smite"),
                AbilityFactory.AbilityWithName("BlindingLight"),
                AbilityFactory.AbilityWithName("GreaterHeal"),
            }
        });
        AllBundles.Add(new Bundles.Bundle()
        {
			Hero = HeroClass.priest,
			BundleName = Strings.BUNDLE_PRIEST_DARKNESS,
			Cards = new AbilityData[]
			{
				AbilityFactory.AbilityWithName("ShadowPact"),
				AbilityFactory.AbilityWithName("SummonGolem"),
				AbilityFactory.AbilityWithName("DrainLife"),
			}
		});
		AllBundles.Add(new Bundles.Bundle()
		{
			Hero = HeroClass.priest,
			BundleName = Strings.BUNDLE_PRIEST_MAGIC_EATER,
			Cards = new AbilityData[]
			{
				AbilityFactory.AbilityWithName("DevourMagic"),
				AbilityFactory.AbilityWithName("PuppetMaster"),
				AbilityFactory.AbilityWithName("DispelMagic"),
			}
		});


        //necromancer bundles
		AllBundles.Add(new Bundles.Bundle()
        {
            Hero = HeroClass.necromancer,
            BundleName = Strings.BUNDLE_NECRO_SKELETON_PARTY,
            Cards = new AbilityData[]
            {
                AbilityFactory.AbilityWithName("SummonSkeleton"),
                AbilityFactory.AbilityWithName("BoneArmor"),
                AbilityFactory.AbilityWithName("SkeletonParty"),
            }
        });
        // Names can repeat within a class too: BoneArmor appears in this bundle and in the one
        // above it.
        AllBundles.Add(new Bundles.Bundle()
        {
			Hero = HeroClass.necromancer,
			BundleName = Strings.BUNDLE_NECRO_MASTER_SUMMONER,
			Cards = new AbilityData[]
			{
				AbilityFactory.AbilityWithName("BoneSpear"),
				AbilityFactory.AbilityWithName("BoneArmor"),
				AbilityFactory.AbilityWithName("SummonWraith"),
			}
		});
		AllBundles.Add(new Bundles.Bundle()
		{
			Hero = HeroClass.necromancer,
			BundleName = Strings.BUNDLE_NECRO_REAPER,
			Cards = new AbilityData[]
			{
				AbilityFactory.AbilityWithName("DrainLife"),
				AbilityFactory.AbilityWithName("Scythe"),
				AbilityFactory.AbilityWithName("Harvest"),
			}
		});

    }

	/// <summary>
	/// Rng.Next(bundles.Count) chooses an index among the bundles whose Hero matches. With four
	/// rogue bundles, Next(4) is expected to yield 0 to 3, and the matching bundle at that position
	/// in list order is returned. A class with no bundles gives an empty list, and indexing an
	/// empty list throws.
	/// </summary>
	public static Bundles.Bundle RandomBundleForHero(HeroClass hero)
	{
		// ToList materializes the filter so that Count and indexing work on one fixed snapshot.
		List<Bundle> bundles = AllBundles.Where (bundle => bundle.Hero == hero).ToList ();
		return bundles [Singleton<Session>.Instance.Rng.Next (bundles.Count)];
	}
}
