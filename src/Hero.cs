/*
 * Derives a hero's health, speed and stamina maxima from per-level base tables plus accumulated
 * level-up bonuses, and refills those stats and every spell's charges whenever the maxima are
 * rebuilt. The bonuses are running totals, so they are added again after each level change. The
 * hero's class selects its portrait paths, description text and shield sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

[System.Serializable]
public class Hero : Unit
{
    public HeroClass HeroClass;

    /// <summary>
    /// Running totals added on top of the level's base value at every rebuild, so they carry across
    /// level changes.
    /// </summary>
    private int _bonusHealthFromLevelUp;
    private int _bonusStaminaFromLevelUp;

    public List<string> UnlockableCards = new List<string>();

    public Hero() : base()
    {
    }  

    public void GainLevelUpStaminaBonus(int bonusStaminaFromLevelUp)
    {
        this._bonusStaminaFromLevelUp += bonusStaminaFromLevelUp;

        // Only stamina is rebuilt and refilled here. With a level base of 10, an earlier bonus of
        // 2 and a new bonus of 3, the max becomes 15.
        Stamina.UpdateMax(Stats.BaseHeroStaminaForLevel(Level) + this._bonusStaminaFromLevelUp);
        Stamina.SetToMax();
    }

    public void GainLevelUpHealthBonus(int bonusHealthFromLevelUp, bool shouldAlsoSetToNewMax = true)
    {
        this._bonusHealthFromLevelUp += bonusHealthFromLevelUp;

        // When this is false the bonus is only recorded, and it first counts at the next rebuild,
        // for example in LevelUpTo.
        if (shouldAlsoSetToNewMax)
        {
            UpdateStatMax();
        }
    }    

    public bool IsMagicUser
    {
        get
        {
            return HeroClass == global::HeroClass.mage || HeroClass == global::HeroClass.priest;
        }
    }

    /// <summary>
    /// Every max is rebuilt and refilled, so lost health and spent stamina come back. Speed gets no
    /// level-up bonus.
    /// </summary>
    private void UpdateStatMax()
    {
        Hp.UpdateMax(Stats.BaseHeroHpForLevel(Level) + _bonusHealthFromLevelUp);
        Hp.SetToMax();

        Speed.UpdateMax(Stats.BaseHeroSpeedForLevel(Level));
        Speed.SetToMax();

        Stamina.UpdateMax(Stats.BaseHeroStaminaForLevel(Level) + _bonusStaminaFromLevelUp);
        Stamina.SetToMax();

        foreach (var card in this.AllCards)
        {
            if(card is Spell)
            {
                (card as Spell).Charges.SetToMax();
            }
        }
    }    

    /// <summary>
    /// Unit.LevelUpTo is not called, so the existing Stat objects are kept and the hero tables are
    /// used instead of the generic ones.
    /// </summary>
    public override void LevelUpTo(int newLevel)
    {
        Level = newLevel;
        UpdateStatMax();
    }

    public string SmallPortraitPath
    {
        get
        {
            return string.Format(Sprites.SMALL_PORTRAIT_PATH, HeroClass.ToString());
        }
    }
    
    public string FullPortraitPath
    {
        get
        {
            return string.Format(Sprites.FULL_PORTRAIT_PATH, HeroClass.ToString());
        }
    }

    public override string Description
    {
        get
        {
            return Strings.StringById(HeroClass.ToString().ToUpper() + "_DESCRIPTION");
        }
    }

    public string ShieldPath
    {
        get
        {
            switch (HeroClass)
            {
                case global::HeroClass.warrior:
                    return Sprites.RED_SHIELD;
                case global::HeroClass.rogue:
                    return Sprites.GREEN_SHIELD;
                case global::HeroClass.mage:
                    return Sprites.PURPLE_SHIELD;
                case global::HeroClass.priest:
                    return Sprites.YELLOW_SHIELD;
                default:
                    return string.Empty;
            }
        }
    }
}
