/*
 * Holds a combatant's stats, its cards and its active effects, which modify damage taken, card
 * costs, speed and healing. The cards sit in the deck, discard and banished piles plus a current
 * card, and AllCards joins all four. Setting a current card may fire the first-card hook. PlayCard
 * or SkipCard then resolves the card and moves it to discard or banished. OnStartTurn and
 * OnEndTurn apply, tick and expire effects, and most effect loops walk a copy of the list so
 * effects can be added or removed during callbacks.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

[System.Serializable]
public class Unit
{
    public delegate void OnEffectAppliedHandler(BaseEffect effect);

    public string Name;

    public int Level = 1;
    /// <summary>
    /// LevelUpTo replaces these Stat objects outright, so any reference held to an old one stops
    /// tracking the unit.
    /// </summary>
    public Stat Hp = new Stat(0);

    public Stat Stamina = new Stat(0);
    public Stat Speed = new Stat(0);

    public Deck<AbilityData> Deck = new Deck<AbilityData>();
    public Deck<AbilityData> Discard = new Deck<AbilityData>();
    public Deck<AbilityData> Banished = new Deck<AbilityData>();

    [NonSerialized]
    private AbilityData _currentCard;

    public Unit()
    {
        this.StartingBuffs = new List<AbilityData>();
    }

    public AbilityData CurrentCard
    {
        get
        {
            return this._currentCard;
        }
        set
        {
            AbilityData oldCurrentCard = this._currentCard;
            this._currentCard = value;

            // The hook fires only when a non-null card is set while the session recap has no
            // played cards yet. Clearing the card to null, as MoveCurrentToDiscard does, never
            // fires it.
            if (value != null && Singleton<Session>.Instance.CurrentRecap.Played.Count == 0) OnFirstCardOfTurn();
        }
    }

    public List<BaseEffect> EquippedItems
    {
        get
        {
            return EffectsRef.Where(o => o.IsEquipment == true).ToList();
        }
    }

    public DamageType Resistance;
    public DamageType Weakness;

    [NonSerialized]
    private List<BaseEffect> _effects = new List<BaseEffect>();

    public string Id;

    public string SpriteName;

    [NonSerialized]
    public DumbAi Ai;

    public void RemoveDestroyAfterBattleCards()
    {
        // Matches are collected first and removed in a second pass, because removing from
        // Deck.Cards while enumerating it would break the enumeration. Discard and banished piles
        // are not searched.
        List<AbilityData> removedCards = new List<AbilityData>();
        foreach(AbilityData card in Deck.Cards)
        {
            if (card.IsDestroyedAfterBattle)
            {
                removedCards.Add(card);
            }
            
        }

        foreach(AbilityData card in removedCards)
        {
            Deck.RemoveCard(card);            
        }
    }

    public List<BaseEffect> Debuffs
    {
        get
        {
            List<BaseEffect> debuffs = new List<BaseEffect>();
            this.EffectsRef.ForEach((BaseEffect effect) => { if (!effect.IsBuff) debuffs.Add(effect); });
            return debuffs;
        }
    }

    public int CountOfCardId(string id)
    {
        // Counts over every pile plus the current card, comparing ids with case-sensitive Equals.
        return this.AllCards.Where(o => o.Id.Equals(id)).Count();
    }

    [NonSerialized]
    public List<AbilityData> StartingBuffs;

    private void View_Swiped(int direction)
    {
        // A negative direction skips and a positive one plays; a direction of zero does nothing.
        if (direction < 0)
        {
            Actions.SkipCard();
        }
        else if (direction > 0)
        {
            Actions.PlayCard();
        }
    }

    [NonSerialized]
    public UnitView View;

    public bool ImmuneToBasicAttacks
    {
        get
        {
            return HasEffectType(typeof(ToughHideBuff));
        }
    }

    public int StaminaRestoredWhenResting
    {
        get
        {
            int staminaBonus = 0;

            // Each effect's resting bonus is added to the base constant. Effects giving 1 and 2
            // add 3 to STAMINA_FOR_DISCARD.
            this._effects.ForEach(delegate (BaseEffect effect)
            {
                staminaBonus += effect.BonusStaminaWhenResting;
            });

            return Stats.STAMINA_FOR_DISCARD + staminaBonus;
        }
    }
    
    public void Start()
    {
        // Both lists are NonSerialized, so after deserialization they can be null; they are
        // recreated before use.
        if(this.StartingBuffs == null)
        {
            this.StartingBuffs = new List<AbilityData>();
        }

        if(this._effects == null)
        {
            this._effects = new List<BaseEffect>();
        }

        foreach (AbilityData card in this.StartingBuffs)
        {
            // Owner is set before Apply, so the starting buff's effect runs with this unit as its
            // owner.
            card.Owner = this;
            card.Effect.Apply();
        }

        // Runs after the starting buffs are applied, so max HP reflects the card bonuses before
        // the view syncs.
        RecalculateMaxHp();

        if (View != null)
        {
            View.Sync();
        }
    }

    public void AttachViewListeners()
    {
        // Removing before adding leaves exactly one subscription when this runs repeatedly. It
        // needs a current card with a view.
        _currentCard.View.Swiped -= new AbilityCard.OnSwipeHandler(View_Swiped);
        _currentCard.View.Swiped += new AbilityCard.OnSwipeHandler(View_Swiped);

        this.Deck.CardAdded -= new Deck<AbilityData>.OnCardAddedHandler(Deck_CardAdded);
        this.Deck.CardAdded += new Deck<AbilityData>.OnCardAddedHandler(Deck_CardAdded);
    }

    private void Deck_CardAdded(AbilityData card)
    {
        // Card effects contribute MaxHpBonus, so adding a card can change max HP.
        this.RecalculateMaxHp();
    }

    protected virtual void OnFirstCardOfTurn()
    {
    }

    public List<BaseEffect> EffectsRef
    {
        get
        {
            // Returns a snapshot, so callers can iterate it while the live effect list changes.
            return new List<BaseEffect>(this._effects);
        }
    }

    public List<Spell> Spells
    {
        get
        {
            List<Spell> spells = new List<Spell>();

            foreach(AbilityData card in this.AllCards)
            {
                if(card is Spell)
                {
                    spells.Add(card as Spell);
                }
            }

            return spells;
        }
    }

    public AbilityData FindCardById(string id)
    {
        // First throws InvalidOperationException when no card has this id.
        return this.AllCards.Where(o => o.Id.Equals(id)).First();
    }

    public void RemoveCard(AbilityData data)
    {
        // The card is looked up by id across all piles but removed only from Deck and Discard.
        AbilityData card = this.FindCardById(data.Id);

        this.Deck.RemoveCard(card);
        this.Discard.RemoveCard(card);
    }

    public List<AbilityData> AllCards
    {
        get
        {
            List<AbilityData> allCards = new List<AbilityData>();
            allCards.AddRange(this.Deck.Cards);
            allCards.AddRange(this.Discard.Cards);
            allCards.AddRange(this.Banished.Cards);

            if (this.CurrentCard != null)
            {
                allCards.Add(this.CurrentCard);
            }            

            // List.Sort uses the default comparer, so AbilityData must be comparable or this
            // throws InvalidOperationException.
            allCards.Sort();
            return allCards;
        }
    }

    public List<AbilityData> SpellsThatNeedRecharge
    {
        get
        {
            List<AbilityData> spellsThatNeedRecharge = new List<AbilityData>();

            foreach (AbilityData card in this.AllCards)
            {
                if (card is Spell)
                {
                    // A percentage below 1 means the spell is not fully charged.
                    if((card as Spell).Charges.Percentage < 1f)
                    {
                        spellsThatNeedRecharge.Add(card);
                    }
                }
            }

            //shuffle
            spellsThatNeedRecharge = spellsThatNeedRecharge.OrderBy(o => Guid.NewGuid()).ToList();

            return spellsThatNeedRecharge;
        }
    }

    [field: NonSerialized]
    public event OnEffectAppliedHandler EffectApplied;

    public void ApplyEffect(BaseEffect effect)
    {
        try
        {
            // First throws when no effect matches, and the empty catch lets a new effect be
            // attached. When an effect of the exact same runtime type exists, the new one is
            // merged into it and never attached, so there is at most one effect per exact type.
            // Subclasses do not match.
            BaseEffect matchingEffect = this._effects.Where(o => o.GetType() == effect.GetType()).First();
            if (matchingEffect != null)
            {
                matchingEffect.Merge(effect);
                return;
            }
        }
        catch (InvalidOperationException)
        {

        }

        // AttachedUnit is set before OnAttachToUnit so the hook runs already attached.
        effect.AttachedUnit = this;
        effect.OnAttachToUnit();

        this._effects.Add(effect);

        if (EffectApplied != null)
        {
            EffectApplied(effect);
        }

        this.View.ShowBuff(effect);
    }

    public bool CanPlayCurrentCard()
    {
        // Non-stamina cards return false even when affordable, and the cost reductions used by
        // PlayCard are not applied here.
        return this.CurrentCard.Cost <= this.Stamina.Current && this.CurrentCard.CostType == CostType.Stamina;
    }

    public int BonusDamage
    {
        get
        {
            int bonus = 0;
            this._effects.ForEach(delegate (BaseEffect o)
            {
                bonus += o.BonusAttackDamage();
            });
            return bonus;
        }
    }

    public int BonusSpellDamage
    {
        get
        {
            int bonus = 0;
            this._effects.ForEach(delegate (BaseEffect o)
            {
                bonus += o.BonusSpellDamage();
            });
            return bonus;
        }
    }

    public void OnFinishEncounter()
    {
        this.RecalculateMaxHp();
    }

    private void RecalculateMaxHp()
    {
        int hpBonus = 0;
        this.AllCards.ForEach(delegate (AbilityData card)
        {
            // Sums MaxHpBonus over every pile and the current card.
            hpBonus += card.Effect.MaxHpBonus;
        });

        this.Hp.BonusMax = hpBonus;
        // Clamps current HP to the new max. If current is 30 and the max drops to 25, current
        // becomes 25.
        this.Hp.Current = Math.Min(this.Hp.Current, this.Hp.Max);
    }

    private int CalculateMaxStaminaBonus()
    {
        int staminaBonus = 0;
        this.AllCards.ForEach(delegate (AbilityData card)
        {
            staminaBonus += card.Effect.MaxStaminaBonus;
        });

        return staminaBonus;
    }

    public void Heal(int amount)
    {
        // OnEndTurn clears this flag.
        this.DidReceiveHealingThisRound = true;

        this.Hp.Update(amount);

        // Effects are notified after HP has already changed.
        this._effects.ForEach(delegate (BaseEffect effect)
            {
                effect.OnHealed();
            });
    }

    public void TakeDamage(int damage, DamageType damageType = DamageType.Physical)
    {
        // A unit at zero HP takes no damage and shows no text or sound.
        if (this.Hp.Current == 0)
        {
            return;
        }

        MonoBehaviour.print("begin take daamage");

        DodgeBuff dodgeBuff = FindDodgeBuff();
        if(dodgeBuff != null)
        {
            // Random.Range with ints excludes 100, so a chance of 25 dodges on rolls 0 to 24. A
            // dodge skips every later step.
            int roll = UnityEngine.Random.Range(0, 100);

            if(roll < dodgeBuff.ChanceToAvoidAttack())
            {
                MonoBehaviour.print("Dodged! with " + roll);
                SoundManager.Instance.CancelInProgressCardSounds();
                FMODUnity.RuntimeManager.PlayOneShot(Sounds.COMBAT_DODGE);
                SCT.Show(Strings.DODGED, Color.white, View.gameObject);

                return;
            }
        }

        Debug.Log("after dodge check");

        // Resistance is checked first, so a type that is both resistance and weakness is halved,
        // not doubled. Integer halving truncates: 7 becomes 3.
        if (this.Resistance == damageType)
        {
            damage /= 2;
        }
        else if (this.Weakness == damageType)
        {
            damage *= 2;
        }

        Debug.Log("calculating resistance " + damage + " was the starting damage");

        float damageMultiplierAfterResistance = 1f;
        // Each effect subtracts its resistance fraction from 1. Fractions of 0.25 and 0.5 leave
        // 0.25, so 12 damage becomes 3.
        this._effects.ForEach(delegate (BaseEffect effect)
        {
            damageMultiplierAfterResistance -= effect.DamageResistance(damageType);
        });

        damage = (int)(damage * damageMultiplierAfterResistance);

        Debug.Log("Calculated damage multiplier was " + damageMultiplierAfterResistance + " damage is now " + damage);

        // Flat reduction is floored at 1, so only the blocking step below can bring damage to 0.
        // For example, 3 damage against a reduction of 5 leaves 1.
        damage = Math.Max(1, damage - this.TotalDamageReduction);        

        Debug.Log("before block");
        // Iterates a copy, so the live effect list can change during the blocking calls.
        List<BaseEffect> safeEffectsCopy = new List<BaseEffect>(this._effects);
        foreach (BaseEffect effect in safeEffectsCopy)
        {
            damage = effect.BlockDamageIfApplicable(damage);

            // The first effect that blocks everything ends the loop, so later blockers are not
            // consulted.
            if (damage == 0)
            {
                SoundManager.Instance.CancelInProgressCardSounds();
                FMODUnity.RuntimeManager.PlayOneShot(Sounds.COMBAT_IMMUNE);

                break;
            }
        }

        Debug.Log("after block");

        // Every effect, in order, receives the running damage and may change it, even when
        // blocking already reduced it to 0.
        foreach (BaseEffect effect in this.EffectsRef)
        {
            damage = effect.ProcessDamageReceived(damage);
        }

        this.Hp.Update(-damage);

        Ui.ShowDamageSct(this, damage);
    }

    /// <summary>
    /// The match is on exact type, so subclasses of effectType are not found.
    /// </summary>
    public bool HasEffectType(Type effectType)
    {
        foreach (BaseEffect effect in this._effects)
        {
            if (effect.GetType() == effectType)
            {
                return true;
            }
        }

        return false;
    }

    public BaseEffect EffectWithType(Type effectType)
    {
        foreach (BaseEffect effect in this._effects)
        {
            if (effect.GetType() == effectType)
            {
                return effect;
            }
        }

        return null;
    }

    public bool HasImmunity(DamageType type)
    {
        // True when any effect names this type as its immunity.
        foreach (BaseEffect effect in this._effects)
        {
            if (effect.Immunity == type)
            {
                return true;
            }
        }

        return false;
    }

    public bool HasVulnerability(DamageType type)
    {
        foreach (BaseEffect effect in this._effects)
        {
            if (effect.Vulnerability == type)
            {
                return true;
            }
        }

        return false;
    }

    public int TotalDamageReduction
    {
        get
        {
            int total = 0;
            this._effects.ForEach(delegate (BaseEffect o)
            {
                total += o.BonusDamageReduction();
            });
            return total;
        }
    }

    private BlockBuff FindBlockBuff()
    {
        try
        {
            // Unlike HasEffectType, the is test also matches subclasses. The first match is
            // returned, or null when First throws.
            return this._effects.Where(o => o is BlockBuff).First() as BlockBuff;
        }
        catch (InvalidOperationException)
        {
            return null;
        }
    }

    public int CurrentSpeed
    {
        get
        {
            // Adds every effect's speed bonus to the stat's current value without changing the
            // stat.
            int speed = this.Speed.Current;
            this._effects.ForEach(delegate (BaseEffect o)
            {
                speed += o.BonusSpeed();
            });

            return speed;
        }
    }

    private DodgeBuff FindDodgeBuff()
    {
        try
        {
            // Uses the same first-match-or-null lookup as FindBlockBuff.
            return this._effects.Where(o => o is DodgeBuff).First() as DodgeBuff;
        }
        catch (InvalidOperationException)
        {
            return null;
        }
    }

    [NonSerialized]
    public bool DidReceiveHealingThisRound = false;

    public void RemoveEffect(BaseEffect effect)
    {
        // Unlike ClearAllEffects and the expiry in OnEndTurn, OnRemoval is not called here.
        Ui.RemoveBuffIcon(effect);

        effect.AttachedUnit = null;
        this._effects.Remove(effect);
    }

    public void ClearAllEffects()
    {
        foreach (BaseEffect effect in this._effects)
        {
            Ui.RemoveBuffIcon(effect);
            effect.OnRemoval();
            effect.AttachedUnit = null;
        }

        // The list is cleared once, after every effect has had its icon removed and its removal
        // hook run.
        this._effects.Clear();
    }

    public virtual void OnStartTurn()
    {
        // A copy lets Apply and BeforeTurn add or remove effects. Every Apply call finishes before
        // any BeforeTurn runs.
        List<BaseEffect> effectsWithUpdatedRefForApply = new List<BaseEffect>();
        effectsWithUpdatedRefForApply.AddRange(this._effects);

        effectsWithUpdatedRefForApply.ForEach(delegate (BaseEffect o)
        {
            o.Apply();            
        });

        effectsWithUpdatedRefForApply.ForEach(delegate (BaseEffect o)
            {
                o.BeforeTurn();
            });
    }

    public virtual string Description
    {
        get
        {
            // An id of "goblin" looks up "GOBLIN_DESCRIPTION".
            return Strings.StringById(this.Id.ToUpper() + "_DESCRIPTION");
        }
    }

    public virtual void OnEndTurn()
    {
        List<BaseEffect> toRemove = new List<BaseEffect>();

        // AfterTurn runs on every effect before the Duration check, so expiry sees the values
        // after the turn. Expired effects are collected and then removed, because removing them
        // inside ForEach would modify the list being walked.
        this._effects.ForEach(delegate (BaseEffect o)
        {
            o.AfterTurn();
        });

        this._effects.Where(o => o.Duration <= 0).ToList().ForEach(delegate (BaseEffect o)
        {
            toRemove.Add(o);
        });

        this.DidReceiveHealingThisRound = false;

        toRemove.ForEach(delegate (BaseEffect o)
        {
            o.OnRemoval();
            Ui.RemoveBuffIcon(o);            

            o.AttachedUnit = null;
            this._effects.Remove(o);
        });
    }

    public void LevelUp()
    {
        this.LevelUpTo(this.Level + 1);
    }

    public virtual void LevelUpTo(int newLevel)
    {
        // Fresh Stat objects replace the old ones, dropping any state held in them, including
        // Hp.BonusMax until RecalculateMaxHp runs.
        this.Hp = new Stat(Stats.BaseHpForLevel(newLevel));
        this.Speed = new Stat(Stats.BaseSpeedForLevel(newLevel));
        this.Stamina = new Stat(Stats.BaseStaminaForLevel(newLevel));
        this.Level = newLevel;
    }

    public void DrawCard()
    {
        // The draw is queued on the timeline rather than done immediately.
        Timeline.Instance.QueueAction(new DrawCardTask(this));
    }    

    public void OnCardDrawnAnimationCompleted()
    {
        // Only units with an Ai react here.
        if (this.Ai != null)
        {
            this.Ai.HandleCurrentCard();
        }
    }

    private void MoveCurrentToDiscard(bool wasPlayed)
    {
        if (this.CurrentCard == null)
        {
            return;
        }

        // Played destroy-on-use cards leave every pile, and played banish-on-use cards go to
        // Banished. A skipped card always goes to Discard, whatever its flags.
        if (this.CurrentCard.IsDestroyedOnUse && wasPlayed)
        {
            //do nothing. destroyed on use cards don't go to discard
        }
        else if(this.CurrentCard.IsBanishedOnUse && wasPlayed)
        {
            this.Banished.AddCard(CurrentCard);
        }
        else
        {
            this.Discard.AddCard(CurrentCard);
        }        

        this.CurrentCard = null;
    }

    public int CountForCard(AbilityData data)
    {
        int count = 0;
        this.AllCards.ForEach(delegate (AbilityData o)
        {
            // Matches on level and title, not id, so copies with different ids are counted
            // together.
            if (data.Level == o.Level && data.Title.Equals(o.Title))
            {
                count++;
            }
        });

        return count;
    }

    

    public int EnemyMinionCount
    {
        get
        {
            int count = 0;
            // AllCards includes the current card, so a current minion is subtracted back. Three
            // minions with one current gives 2.
            AllCards.ForEach(delegate (AbilityData o) 
            {
                if(o.IsMinion)
                {
                    count++;
                }
            });
            
            if(CurrentCard != null && CurrentCard.IsMinion)
            {
                count--;
            }

            return count;
        }
    }

    public AbilityData RemoveMinion()
    {
        AbilityData minionToRemove = null;

        //prefer from deck
        foreach (var card in this.Deck.Cards)
        {
            // The first minion in deck order is taken.
            if (card.IsMinion)
            {
                minionToRemove = card;
                break;
            }
        }

        if (minionToRemove != null)
        {
            this.Deck.RemoveCard(minionToRemove);
            return minionToRemove;
        }

        //else from discard
        foreach (var card in Discard.Cards)
        {
            if (card.IsMinion)
            {
                minionToRemove = card;
                break;
            }
        }

        if (minionToRemove != null)
        {
            this.Discard.RemoveCard(minionToRemove);
            return minionToRemove;
        }

        return null;
    }
    

    public AbilityData SkipCard()
    {
        // Returns the skipped card, or null when there is none.
        AbilityData playedCard = CurrentCard;

        this.MoveCurrentToDiscard(false);

        return playedCard;
    }

    public AbilityData PlayCard()
    {
        if (CurrentCard == null)
        {
            return null;
        }

        CostType costType = this.CurrentCard.CostType;

        // When several effects force a cost type, the last one wins. Each forcing effect is
        // notified before the checks below, even if the play then throws.
        _effects.ForEach(delegate (BaseEffect o)
        {
            if(o.ForceCostType() != CostType.None)
            {
                costType = o.ForceCostType();
                o.NotifyApplied();
            }
        });

        int costReduction = 0;
        this._effects.ForEach(delegate (BaseEffect o)
        {
            costReduction += o.CostReduction();
        });
        // The card's own reduction is included and the total is floored at 0. A cost of 3 with
        // reductions of 2 and 2 costs nothing.
        costReduction += CurrentCard.Effect.CostReduction();

        int cost = Math.Max(0, CurrentCard.Cost - costReduction);

        // The checks run in order (stamina, charges, CanPlay), and each throws before anything is
        // spent, leaving the card current.
        if (costType == CostType.Stamina && this.Stamina.Current < cost)
        {
            BattleApp.Instance.CurrentPlayer.View.PulseStamina();
            throw new NotEnoughStaminaException();            
        }

        if(CurrentCard is Spell && (CurrentCard as Spell).Charges.Current == 0)
        {
            throw new NotEnoughChargesException();            
        }

        if (!CurrentCard.CanPlay)
        {            
            throw new CardCantBePlayedException();
        }

        AbilityData playedCard = CurrentCard;

        // Only stamina costs are deducted here. Charges are checked above but not consumed in this
        // method.
        if (costType == CostType.Stamina)
        {
            Stamina.Update(-cost);
        }

        // The card's effect applies before the hooks, and the card moves to a pile last, so hooks
        // still see it as CurrentCard and in AllCards.
        CurrentCard.Effect.Apply();

        this.AfterCardPlayed(CurrentCard);
        BattleApp.Instance.CurrentTarget.AfterOpponentCardPlayed(CurrentCard);

        this.MoveCurrentToDiscard(true);

        return playedCard;
    }

    protected void AfterCardPlayed(AbilityData data)
    {
        //first copy effects safely
        List<BaseEffect> effectsWithUpdatedRefsAfterEffectApplied = new List<BaseEffect>();
        // Own effects are notified first, then every card's effect across all piles, including the
        // card just played.
        effectsWithUpdatedRefsAfterEffectApplied.AddRange(this.EffectsRef);
        foreach (BaseEffect effect in effectsWithUpdatedRefsAfterEffectApplied)         
        {
            effect.AfterCardPlayed(data);
        }

        AllCards.ForEach(delegate (AbilityData card)
        {
            card.Effect.AfterCardPlayed(data);
        });
    }
    

    public void NotifyOpponentDrewCard(AbilityData card)
    {
        // Iterates a snapshot, so effects may change the list while reacting.
        EffectsRef.ForEach(delegate (BaseEffect effect)
        {
            effect.OnOpponentDrewCard(card);
        });
    }

    protected void AfterOpponentCardPlayed(AbilityData data)
    {
        //first copy effects safely
        List<BaseEffect> effectsWithUpdatedRefsAfterEffectApplied = new List<BaseEffect>();
        // The opponent's effects get the same AfterCardPlayed hook, but the opponent's card
        // effects are not notified.
        effectsWithUpdatedRefsAfterEffectApplied.AddRange(this.EffectsRef);
        foreach (BaseEffect effect in effectsWithUpdatedRefsAfterEffectApplied)
        {
            effect.AfterCardPlayed(data);
        }
    }
}
