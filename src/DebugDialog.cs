/*
 * A debug panel for a running game session. Start wires every button and dropdown to a direct
 * change on the shared Session.Instance, BattleApp.Instance or PersistentData state: editing the
 * encounter queue, damaging or healing, adding gems, cards or quests, or replacing the hero's deck
 * with a preset. Two lists are tied to code by reflection. Deck dropdown labels are looked up as
 * public method names on this class and invoked. Card dropdown labels are read from
 * AbilityFactory's methods that return AbilityData, then built through
 * AbilityFactory.AbilityWithName.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

public class DebugDialog : MonoBehaviour
{
    public Button CloseButton;
    public Button SkipToBossButton;
    public Button LevelUpButton;
    public Button PresetWarrior4;
    public Button PresetMage4;

    public Button Forfeit;


    public Dropdown DeckSelector;
    public Dropdown BossSelector;
    public Dropdown CardSelector;
    public Dropdown AddQuestSelector;
    public Dropdown EncounterSelector;

    public Button AddQuestButton;

    public InputField CardFilter;
    public Button AddCardToPlayerButton;
    public Button AddCardToEnemyButton;

    public Button AddEncounterButton;

    public Button AddGemsButton;

    public Button AddDevKillButton;
    public Button AddDevHealButton;

    public Button RemoveTopEncounter;

    // Use this for initialization
    void Start()
    {
        CloseButton.onClick.AddListener(() =>
        {
            // Destroying the dialog's GameObject closes it; the listeners registered here go with
            // it.
            Destroy(gameObject);
        });

        SkipToBossButton.onClick.AddListener(() =>
        {
            // ToList takes a snapshot, so RemoveCard can change Encounters.Cards while the loop
            // walks the copy.
            foreach (var encounter in Session.Instance.Encounters.Cards.ToList())
            {
                // Boss, final boss and biome selection encounters stay, so the next encounter left
                // in the queue is one of these.
                if (!(encounter is BossEncounter) && !(encounter is FinalBossEncounter) && !(encounter is BiomeSelectionEvent))
                {
                    Session.Instance.Encounters.RemoveCard(encounter);
                }
            }
        });


        RemoveTopEncounter.onClick.AddListener(() =>
        {
            Session.Instance.Encounters.RemoveCard(Session.Instance.Encounters.Cards[0]);
        });

        AddDevKillButton.onClick.AddListener(() =>
        {
            // 999 fire damage from the current player to the current target, enough to end most
            // fights at once.
            BattleApp.Instance.ResolveDamage(999, BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Fire);
        });

        AddDevHealButton.onClick.AddListener(() =>
        {
            Session.Instance.Hero.Hp.SetToMax();
        });

        AddGemsButton.onClick.AddListener(() =>
        {
            // The gem total is changed first and then saved; saving before the update would
            // persist the old total.
            Singleton<PersistentData>.Instance.UpdateGems(75);
            Singleton<PersistentData>.Instance.Save();
        });

        Forfeit.onClick.AddListener(() =>
        {
            Session.Instance.Hero.Hp.Set(0);
        });

        // Deck Selector
        var deckNames = new List<string>();
        // Entry 0 is a placeholder. Every other label must exactly match a public parameterless
        // method of this class, because the listener below invokes it by that name.
        deckNames.Add("Choose a Deck");
        deckNames.Add("Level4Warrior");
        deckNames.Add("Level8Warrior");
        deckNames.Add("Level4Mage");
        deckNames.Add("Level8Mage");
        deckNames.Add("Level4Priest");
        deckNames.Add("Level8Priest");
        deckNames.Add("Level4Rogue");
        deckNames.Add("Level8Rogue");
        DeckSelector.AddOptions(deckNames);

        DeckSelector.onValueChanged.AddListener((selectedIndex) =>
        {
            // Choosing the placeholder does nothing.
            if (selectedIndex == 0) return;
            var dropdownOption = DeckSelector.options[selectedIndex];
            var methodName = dropdownOption.text;
            // GetMethod with only a name finds public methods, so the preset methods must stay
            // public. Invoke passes no arguments.
            MethodInfo mi = this.GetType().GetMethod(methodName);
            mi.Invoke(this, null);
        });

        #region Boss Selector Config
        List<string> bossNames = new List<string>();
        // Entry 0 is a placeholder. Each other label is written as-is into the boss encounter's
        // MonsterName.
        bossNames.Add("Select a boss");
        bossNames.Add("witch");
        bossNames.Add("ghostking");
        bossNames.Add("treant");
        bossNames.Add("dragon");
        bossNames.Add("genie");
        bossNames.Add("llamataur");
        bossNames.Add("lich");
        BossSelector.AddOptions(bossNames);

        BossSelector.onValueChanged.AddListener((index) =>
        {
            if (index == 0) return;
            // Only the first BossEncounter in the queue is renamed.
            var encounter = Session.Instance.Encounters.Cards.Where((card) => card is BossEncounter).First() as BossEncounter;
            encounter.MonsterName = BossSelector.options[index].text;

            // "lich" needs a different encounter type. The renamed BossEncounter is removed and a
            // new FinalBossEncounter named "lich" is appended with AddCard.
            if (BossSelector.options[index].text.Equals("lich"))
            {
                Session.Instance.Encounters.RemoveCard(Session.Instance.Encounters.Cards.Where((card) => card is BossEncounter).First());
                var boss = new FinalBossEncounter();
                boss.MonsterName = "lich";
                Session.Instance.Encounters.AddCard(boss);
            }
        });

        #endregion

        #region Encounter Selector Config
        var encounterTypes = new List<string>();
        // Only short type names are stored. Type.GetType resolves them later, which works only for
        // types without a namespace in the executing assembly or mscorlib.
        encounterTypes.Add(typeof(LevelUpEncounter).Name);
        encounterTypes.Add(typeof(UpgradeEncounter).Name);
        encounterTypes.Add(typeof(ShopEncounter).Name);
        encounterTypes.Add(typeof(BoonEncounter).Name);
        encounterTypes.Add(typeof(TempleEncounter).Name);
        encounterTypes.Add(typeof(DecisionEncounter).Name);
        encounterTypes.Add(typeof(PotionEncounter).Name);
        encounterTypes.Add(typeof(TreasureEncounter).Name);
        encounterTypes.Add(typeof(CoinEncounter).Name);
        encounterTypes.Add(typeof(TrainingEncounter).Name);

        EncounterSelector.AddOptions(encounterTypes);

        AddEncounterButton.onClick.AddListener(() =>
        {
            // This list has no placeholder, so the dropdown index maps straight onto
            // encounterTypes: index 2 gives ShopEncounter.
            var selection = encounterTypes[EncounterSelector.value];
            // Each type needs a public parameterless constructor for Activator. Inserting at 0
            // makes it the next encounter.
            Session.Instance.Encounters.InsertCard(0, (EncounterCard)Activator.CreateInstance(Type.GetType(selection)));
        });
        #endregion

        #region Card Selector Config

        #region Card Filter Listener Config

        // Start with every ability name, unfiltered.
        CardSelector.AddOptions(AbilityNames());
        // Each edit to the filter text rebuilds the whole option list from scratch.
        CardFilter.onValueChanged.AddListener((text) =>
        {
            CardSelector.ClearOptions();
            CardSelector.AddOptions(AbilityNames(text));
        });

        #endregion

        AddCardToPlayerButton.onClick.AddListener(() =>
        {
            AddCardToPlayer(Session.Instance.Hero);
        });

        AddCardToEnemyButton.onClick.AddListener(() =>
        {
            // The same helper is used for the enemy side; the new card's Owner becomes the current
            // battle target.
            AddCardToPlayer(BattleApp.Instance.CurrentTarget);
        });

        #endregion
        // The dropdown shows the same list that the button indexes, so the selected index is the
        // quest's position in AllDecisionQuestNames.
        AddQuestSelector.AddOptions(DecisionLookup.AllDecisionQuestNames);
        AddQuestButton.onClick.AddListener(() =>
        {
            var questName = DecisionLookup.AllDecisionQuestNames[AddQuestSelector.value];
            // The quest name goes to the front of the potential side quests, and its decision
            // encounter goes to the front of the queue.
            Session.Instance.PotentialSideQuests.Insert(0, questName);
            Session.Instance.Encounters.InsertCard(0, new DecisionEncounter(questName));
            
        });
    }

    /// <summary>
    /// Builds a fresh ability from the selected label, gives it the owner, and inserts it at index
    /// 0 of that unit's deck.
    /// </summary>
    private void AddCardToPlayer(Unit player)
    {
        // A filter that matches no ability leaves no option to add.
        if (CardSelector.options.Count == 0) return;
        var selectedIndex = CardSelector.value;
        var selectedName = CardSelector.options[selectedIndex].text;
        var abilityData = AbilityFactory.AbilityWithName(selectedName);
        abilityData.Owner = player;
        player.Deck.InsertCard(0, abilityData);
    }

    /// <summary>
    /// Reflects over AbilityFactory's public methods whose return type is exactly AbilityData and
    /// returns their names. The filter is a case-insensitive substring match: "STAB" keeps "Stab"
    /// and "Backstab". A null filter keeps all names.
    /// </summary>
    List<string> AbilityNames(string filter = null)
    {
        List<string> list = new List<string>();
        MethodInfo[] theArrayOfMethods = typeof(AbilityFactory).GetMethods();
        foreach (MethodInfo mi in theArrayOfMethods)
        {
            if (mi.ReturnType == typeof(AbilityData))
            {
                if (filter == null || (filter != null && mi.Name.ToLower().Contains(filter.ToLower())))
                {
                    list.Add(mi.Name);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Picks cards at random to upgrade, then replaces the hero's deck with them. Ordering by a new
    /// Guid per card shuffles the list. The first numCardsToUpgrade cards get the new level, and a
    /// second shuffle spreads them through the deck. numCardsToUpgrade must not exceed the list
    /// size, or the loop indexes past the end. Example: the 11-card warrior preset gets 5 cards at
    /// level 1.
    /// </summary>
    void LevelDeck(List<AbilityData> cards, int numCardsToUpgrade, int toLevel)
    {
        // Reassigning the parameter shuffles a new list; the caller's list keeps its order.
        cards = cards.OrderBy((a) => Guid.NewGuid()).ToList();
        for (int i = 0; i < numCardsToUpgrade; i++)
        {
            cards[i].Level = toLevel;
        }
        cards = cards.OrderBy((a) => Guid.NewGuid()).ToList();
        cards.ForEach(card => card.Owner = Session.Instance.Hero);
        Session.Instance.Hero.Deck.Empty();
        Session.Instance.Hero.Deck.AddCards(cards);
        // All four Level4 presets pass 1, so each of them also raises the hero to level 3.
        if (toLevel == 1)
        {
            Session.Instance.Hero.LevelUpTo(3);
        }
    }

    public void Level4Warrior()
    {
        var warriorDeck = new List<AbilityData>();
        // Six Attack cards plus five singles make an 11-card deck.
        Enumerable.Range(0, 6).ToList().ForEach(o =>
        {
            warriorDeck.Add(AbilityFactory.Attack());
        });
        warriorDeck.Add(AbilityFactory.Block());
        warriorDeck.Add(AbilityFactory.Hamstring());
        warriorDeck.Add(AbilityFactory.RecklessStrike());
        warriorDeck.Add(AbilityFactory.HolyStrike());
        warriorDeck.Add(AbilityFactory.Sword());
        LevelDeck(warriorDeck, 5, 1);
    }

    public void Level8Warrior()
    {
        var warriorDeck = new List<AbilityData>();
        // AddCard arguments are name, target list, level, then an optional count. This preset
        // builds 12 cards, including two level-2 Overpower.
        AddCard("Overpower", warriorDeck, 2, 2);
        AddCard("GutPunch", warriorDeck, 2, 2);
        AddCard("Block", warriorDeck, 0);
        AddCard("Block", warriorDeck, 1);
        AddCard("Charge", warriorDeck, 2);
        AddCard("Sword", warriorDeck, 1);
        AddCard("Boast", warriorDeck, 2);
        AddCard("RustyHelm", warriorDeck, 2);
        AddCard("SkullBash", warriorDeck, 1);
        AddCard("DefensiveStance", warriorDeck, 2);
        // AddCard appends cards in the listed order, so the deck is shuffled after it replaces the
        // old one.
        Session.Instance.Hero.LevelUpTo(8);
        Session.Instance.Hero.Deck.Empty();
        Session.Instance.Hero.Deck.AddCards(warriorDeck);
        Session.Instance.Hero.Deck.Shuffle();
    }

    public void Level4Mage()
    {
        var mageDeck = new List<AbilityData>();
        // 3 Attack, 3 Meditate, 2 Fireball and 2 IceBolt plus four singles make 14 cards.
        Enumerable.Range(0, 3).ToList().ForEach(o =>
        {
            mageDeck.Add(AbilityFactory.Attack());
        });
        Enumerable.Range(0, 3).ToList().ForEach(o =>
        {
            mageDeck.Add(AbilityFactory.Meditate());
        });
        Enumerable.Range(0, 2).ToList().ForEach(o =>
        {
            mageDeck.Add(AbilityFactory.Fireball());
        });
        Enumerable.Range(0, 2).ToList().ForEach(o =>
        {
            mageDeck.Add(AbilityFactory.IceBolt());
        });
        mageDeck.Add(AbilityFactory.Staff());
        mageDeck.Add(AbilityFactory.Zap());
        mageDeck.Add(AbilityFactory.Shatter());
        mageDeck.Add(AbilityFactory.ManaShield());
        LevelDeck(mageDeck, 5, 1);
        Session.Instance.Hero.LevelUpTo(3);
    }

    public void Level8Mage()
    {
        var mageDeck = new List<AbilityData>();
        // 11 cards: two level-2 Fireball and nine singles.
        AddCard("Fireball", mageDeck, 2, 2);
        AddCard("Char", mageDeck, 1);
        AddCard("Scorch", mageDeck, 2);
        AddCard("WarmBlooded", mageDeck, 2);
        AddCard("SapMana", mageDeck, 0);
        AddCard("LightningStorm", mageDeck, 1);
        AddCard("ArcaneShock", mageDeck, 1);
        AddCard("Zap", mageDeck, 2);
        AddCard("Meditate", mageDeck, 2);
        AddCard("MindsEye", mageDeck, 2);
        Session.Instance.Hero.LevelUpTo(8);
        Session.Instance.Hero.Deck.Empty();
        Session.Instance.Hero.Deck.AddCards(mageDeck);
        Session.Instance.Hero.Deck.Shuffle();
    }

    public void Level4Rogue()
    {
        var rogueDeck = new List<AbilityData>();
        // Five Attack cards plus seven others, with Stab added twice, make 12 cards.
        Enumerable.Range(0, 5).ToList().ForEach(o =>
        {
            rogueDeck.Add(AbilityFactory.Attack());
        });
        rogueDeck.Add(AbilityFactory.Stab());
        rogueDeck.Add(AbilityFactory.Stab());
        rogueDeck.Add(AbilityFactory.Eviscerate());
        rogueDeck.Add(AbilityFactory.Backstab());
        rogueDeck.Add(AbilityFactory.Observe());
        rogueDeck.Add(AbilityFactory.Poison());
        rogueDeck.Add(AbilityFactory.Dodge());
        LevelDeck(rogueDeck, 5, 1);
        Session.Instance.Hero.LevelUpTo(3);
    }

    public void Level8Rogue()
    {
        var rogueDeck = new List<AbilityData>();
        // Stab appears four times: twice at level 0, then once at level 1 and once at level 2. The
        // deck has 9 cards.
        AddCard("Stab", rogueDeck, 0, 2);
        AddCard("Stab", rogueDeck, 1);
        AddCard("Stab",  rogueDeck, 2);
        AddCard("Eviscerate", rogueDeck,2);
        AddCard("PirateBoots", rogueDeck,2);
        AddCard("Ravage", rogueDeck, 1);
        AddCard("SpiderBite", rogueDeck, 1);
        AddCard("Pickpocket", rogueDeck,2);
       
        Session.Instance.Hero.LevelUpTo(8);
        Session.Instance.Hero.Deck.Empty();
        Session.Instance.Hero.Deck.AddCards(rogueDeck);
        Session.Instance.Hero.Deck.Shuffle();
    }

    /// <summary>
    /// Creates quantity separate instances, each at the given level and owned by the hero. A
    /// quantity of 0 or less adds nothing.
    /// </summary>
    void AddCard(string id, List<AbilityData> cards, int level, int quantity = 1)
    {
        for (var i = 0; i < quantity; i++)
        {
            var card = AbilityFactory.AbilityWithName(id);
            card.Level = level;
            cards.Add(card);
            card.Owner = Session.Instance.Hero;
        }
    }

    public void Level4Priest()
    {
        var priestDeck = new List<AbilityData>();
        // 3 Attack, 2 Smite, 2 Heal and 3 Meditate plus four singles, with EnchantWeapon listed
        // twice, make 14 cards.
        Enumerable.Range(0, 3).ToList().ForEach(o =>
        {
            priestDeck.Add(AbilityFactory.Attack());
        });
        Enumerable.Range(0, 2).ToList().ForEach(o =>
        {
            priestDeck.Add(AbilityFactory.Smite());
        });
        Enumerable.Range(0, 2).ToList().ForEach(o =>
        {
            priestDeck.Add(AbilityFactory.Heal());
        });
        Enumerable.Range(0, 3).ToList().ForEach(o =>
        {
            priestDeck.Add(AbilityFactory.Meditate());
        });
        priestDeck.Add(AbilityFactory.EnchantWeapon());
        priestDeck.Add(AbilityFactory.HolyStrike());
        priestDeck.Add(AbilityFactory.MightySwing());
        priestDeck.Add(AbilityFactory.EnchantWeapon());
        LevelDeck(priestDeck, 5, 1);
        Session.Instance.Hero.LevelUpTo(3);
    }

    public void Level8Priest()
    {
        List<AbilityData> priestDeck = new List<AbilityData>();
        // 12 cards, with Meditate at levels 1 and 2 and two level-2 Smite.
        AddCard("FlashHeal", priestDeck, 1);
        AddCard ("Heal", priestDeck, 1);
        AddCard( "Meditate", priestDeck, 1);
        AddCard( "Meditate", priestDeck, 2);
        AddCard("MindsEye", priestDeck, 2);
        AddCard("Smite", priestDeck, 2, 2);
        AddCard("PuppetMaster",priestDeck, 2);
        AddCard("DefensiveStance", priestDeck, 1);
        AddCard("Shadowburn", priestDeck, 2);
        AddCard("ShadowPact", priestDeck, 1);
        AddCard("DevourMagic",priestDeck, 1);
        Session.Instance.Hero.LevelUpTo(8);
        Session.Instance.Hero.Deck.Empty();
        Session.Instance.Hero.Deck.AddCards(priestDeck);
        Session.Instance.Hero.Deck.Shuffle();
    }
}
