/*
 * Base for every card effect and buff. The battle code calls its virtual hooks around turns, card
 * plays, discards, attacks, damage and healing, and the defaults here (zero bonuses, damage passed
 * through unchanged, true flags, empty text) leave an effect that overrides nothing inert. Card
 * effects pair with their card through Attach. Buffs created by those effects get Ability and
 * ParentEffect set directly, so their text can fall back to the parent's DescriptionForLevel.
 * Duration counts down in AfterTurn only once BeforeTurn has run for the effect, and Merge folds a
 * duplicate into this instance.
 */
using UnityEngine;

[System.Serializable]
public class BaseEffect
{
    /// <summary>
    /// The runtime links are excluded from serialization, so in this class only Duration and the
    /// turn flag are saved; the links stay at their defaults until assigned again.
    /// </summary>
    [System.NonSerialized]
    public Unit AttachedUnit;
    [System.NonSerialized]
    public AbilityData Ability;
    [System.NonSerialized]
    public BaseEffect ParentEffect;
    [System.NonSerialized]
    public StoneView View;

    /// <summary>
    /// Turns remaining for most buffs; BlockBuff reuses it as its remaining block points.
    /// </summary>
    public int Duration;

    /// <summary>
    /// Stays false until the first BeforeTurn, so an effect added mid-turn is not decremented at
    /// the end of that same turn.
    /// </summary>
    bool _isPresentAtStartOfTurn;

    public void Attach(AbilityData ability)
    {
        Ability = ability;
        // The link runs both ways, so the card can reach its effect and the effect can read the
        // card's level.
        ability.Effect = this;
    }

    public virtual void OnRemoval()
    {
        //left blank
    }

    public string Name 
    { 
        get 
        { 
            return EffectName(); 
        } 
    }

    public virtual string EffectName()
    {
        return string.Empty;
    }

    public virtual void BeforeTurn()
    {
        _isPresentAtStartOfTurn = true;
    }

    public virtual int ProcessDamageReceived (int damageReceived)
    {
        return damageReceived;
    }

    public virtual bool IsEquipment
    {
        get
        {
            // Without a card an effect is never equipment; with one, the card must be equipment
            // and this effect must count as a buff.
            return Ability != null ? Ability.IsEquipment && IsBuff : false;
        }
    }

    public virtual void AfterTurn()
    {
        // An effect with Duration 2 added mid-turn still has 2 at that turn's end, then drops to 1
        // and 0 at the next two turn ends.
        if (_isPresentAtStartOfTurn) 
        {
            Duration--;
        }

        SyncView();
    }

    public virtual bool IsPlayable
    {
        get
        {
            return true;
        }
    }

    public virtual bool IsBuff
    {
        get
        {
            return true;
        }
    }
    
    public virtual bool CanPlay
    {
        get
        {
            return true;
        }
    }

    public virtual string CantPlayReason
    {
        get
        {
            return string.Empty;
        }
    }

    public virtual int MaxHpBonus
    {
		get
		{
			return 0;
		}
    }

	public virtual int MaxStaminaBonus
    {
		get
		{
			return 0;
		}
	}

    public void DisableInteraction()
    {
        // Disables only when the card has a view carrying a ChoiceView; otherwise nothing happens.
        if (Ability.View != null && Ability.View.gameObject.GetComponent<ChoiceView>() != null)
        {
            Ability.View.gameObject.GetComponent<ChoiceView>().IsDisabled = true;
        }
    }

    public virtual string SpriteName
    {
        get
        {
            return Ability.Sprite;
        }
    }

    public virtual string BuffRepresentation
    {
        get
        {
            // By default the icon counter shows Duration as text.
            return Duration + string.Empty;
        }
    }

    public virtual void OnDrawn()
    {

    }

    public virtual int BonusAttackDamage()
    {
        return 0;
    }

    public virtual int BonusDamageReduction()
    {
        return 0;
    }

    public virtual int BlockDamageIfApplicable(int damage)
    {
        return damage;
    }

    public virtual int ChanceToAvoidAttack()
    {
        return 0;
    }

    public virtual int BonusSpeed()
    {
        return 0;
    }

    public virtual void AfterCardDiscarded(AbilityData discardedCard)
    {

    }

    public virtual int CostReduction()
    {
        return 0;
    }

    public virtual CostType ForceCostType()
    {
        return CostType.None;
    }

    public virtual void OnAttackTarget(Unit attacker, Unit defender, AbilityData card)
    {
    }

    public virtual void OnAttacked(Unit attacker, Unit defender, AbilityData card)
    {
    }

    public virtual void OnAttachToUnit()
    {
    }

    public virtual void OnAttackDamageDealt(int damage)
    {
    }

    public virtual void OnAttackDamageReceived(int damage)
    {
    }

    public virtual int ModifyHealingReceived(int healing)
    {
        return healing;
    }

    public virtual int BonusSpellDamage()
    {
        return 0;
    }

    public virtual void OnSelfDamageTaken()
    {

    }

    public virtual void Apply()
    {

    }

    public virtual void OnHealed()
    {
    }

    public virtual void OnAfterBattle()
    {
    }

    public virtual void OnOpponentDrewCard(AbilityData data)
    {
    }

    public virtual void OnCardDrawn(AbilityData data)
    {
    }

    public virtual float DamageResistance(DamageType damageType)
    {
        return 0f;
    }

    public virtual int BonusStaminaWhenResting
    {
        get
        {
            return 0;
        }
    }

    public virtual DamageType Immunity
    {
        get
        {
            return DamageType.None;
        }
    }

    public virtual DamageType Vulnerability
    {
        get
        {
            return DamageType.None;
        }
    }

    public virtual void NotifyApplied()
    {
    }

    public virtual float DamageMultiplier
    {
        get
        {
            return 0f;
        }
    }

    public virtual string CustomDescription()
    {
        // Without a card the level defaults to 0.
        var level = Ability != null ? Ability.Level : 0;
        return DescriptionForLevel(level);
    }

    public virtual string UpgradeDescription()
    {
        // Reads the next level's text, so a subclass's level tables need an entry at Ability.Level
        // + 1.
        return DescriptionForLevel(Ability.Level + 1);
    }

    public virtual string DescriptionForLevel(int level)
    {
        // Buffs delegate to the effect that created them, so a buff shows its parent card's text
        // for the given level.
        if (ParentEffect != null)
        {
            return ParentEffect.DescriptionForLevel(level);
        }

        return string.Empty;
    }

    public virtual void AfterCardPlayed(AbilityData data)
    {
    }

    public virtual void AfterOpponentCardPlayed(AbilityData data)
    {
    }

    public virtual void Merge(BaseEffect effect)
    {
        // Durations add: merging a 3 into a 2 leaves 5.
        Duration += effect.Duration;
        SyncView();
    }

    protected void SyncView()
    {
        if (View != null)
        {
        }
    }

    public virtual bool CanBeUpgraded
    {
        get
        {
            return true;
        }
    }
}
