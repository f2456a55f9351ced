/*
 * Builds a starting Hero for a class: each named method delegates to BaseHero, and CreateHero
 * picks that method by reflection from the enum name.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroFactory : MonoBehaviour
{
    public static Hero warrior()
    {
        Hero hero = BaseHero(HeroClass.warrior);
        return hero;
    }

    public static Hero rogue()
    {
        Hero hero = BaseHero(HeroClass.rogue);
        return hero;
    }

    public static Hero mage()
    {
        Hero hero = BaseHero(HeroClass.mage);
        return hero;
    }

    public static Hero priest()
    {
        Hero hero = BaseHero(HeroClass.priest);
        return hero;
    }

    public static Hero necromancer()
    {
        Hero hero = BaseHero(HeroClass.necromancer);
        return hero;
    }

    private static Hero BaseHero(HeroClass heroClass)
    {
        Hero hero = new Hero();
        hero.HeroClass = heroClass;
        // The level is set before the deck is built, and StartingDeckForHero receives the hero
        // itself; the deck is shuffled only once it exists.
        hero.LevelUpTo(0);
        hero.Name = Strings.StringById(heroClass.ToString());
        hero.SpriteName = Sprites.CHARACTER_UI_PATH + heroClass.ToString();
        hero.Deck = GameData.Instance.StartingDeckForHero(heroClass, hero);
        hero.UnlockableCards.AddRange(GameData.Instance.UnlockableCardsForClass[heroClass]);
        hero.Deck.Shuffle();
        return hero;
    }

    public static Hero CreateHero(HeroClass heroClass)
    {
        // GetMethod matches the enum's name exactly, so HeroClass.rogue calls rogue(). An enum
        // value with no public method of the same name gives null, and Invoke then throws.
        Hero hero = typeof(HeroFactory).GetMethod(heroClass.ToString()).Invoke(null, null) as Hero;
        return hero;
    }
}
