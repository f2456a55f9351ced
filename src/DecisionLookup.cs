/*
 * Defines the two-choice decision events and finds them by name through reflection. Each public
 * parameterless static method here returns a new DecisionData. Its props hold the text, tooltips
 * and card art. Its LeftAction and RightAction lambdas change the session hero, gold, XP or
 * encounter list, and each one ends by dismissing the view. Some events also set a BeginAction,
 * which receives the data and rewrites its props, or a LaunchAction, which receives the view.
 * AllDecisionQuestNames turns the method names into ids, and LookupByName invokes one by id.
 * ValidQuests builds every event once into the shared _allDecisions cache, then filters it by the
 * session's allowed ids, the floor and ShouldExclude, and shuffles it. Follow-up events are
 * scheduled by inserting a DecisionEncounter carrying one of these method names into the encounter
 * list.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;

using UnityEngine;



/// <summary>
/// Every public parameterless method that returns DecisionData becomes an event id automatically,
/// so adding a helper with that signature also adds an event.
/// </summary>
public class DecisionLookup {


   /// <summary>
   /// Filled once, on the first call to ValidQuests, with one instance per event; it is never
   /// rebuilt, so any state an event captures when it is built stays fixed for the rest of the
   /// session.
   /// </summary>
   static List<DecisionData> _allDecisions;

   /// <summary>
   /// Returns null until ValidQuests has run once.
   /// </summary>
   public static List<DecisionData> AllDecisions {
      get { return _allDecisions; }
   }

   /// <summary>
   /// ShouldExclude keeps this event out of ValidQuests, so it is reached only by name.
   /// </summary>
   public static DecisionData DemonMode () {
      return new DecisionData () {
         ShouldExclude = true,
         Props = new DecisionView.DecisionProps () {
            Text = Strings.DEMON_MODE_TEXT,
            Title = Strings.DEMON_MODE_TITLE,
            LeftTooltipText = Strings.DEMON_MODE_LEFT,
            RightTooltipText = Strings.DEMON_MODE_RIGHT,
            Card = new SimpleIconCard () {
               Title = Strings.CHOOSE_ONE,
               ColorSplash = Colors.ABILITY_SHADOW,
               SpritePath = Sprites.CARD_RITUAL
            }
         },
         LaunchAction = view => {
            // The tutorial is shown at most once across saves: the persisted flag short-circuits
            // every later launch.
            if (Singleton<PersistentData>.Instance.HasSeenDemonModeTutorial) {
               return;
            }
            // The flag is stored and saved before the speech is queued, so the tutorial is marked
            // as seen even if the run ends during it.
            Singleton<PersistentData>.Instance.HasSeenDemonModeTutorial = true;
            Singleton<PersistentData>.Instance.Save ();

            Timeline.Instance.QueueAction(new ShowSpeechTask (Strings.TUTORIAL_PLAYING_CARDS_TITLE_NOSUB, Strings.TUTORIAL_DEMON_PARTY_NOSUB0,
                                                              null, null, "bouncingArrow")
                                          .AddMessage(Strings.TUTORIAL_DEMON_PARTY_NOSUB, Strings.TUTORIAL_DEMON_PARTY_NOSUB1, null, null, true, "bouncingArrow")
                                          .AddMessage(Strings.TUTORIAL_DEMON_PARTY_NOSUB, Strings.TUTORIAL_DEMON_PARTY_NOSUB2, null, null, true, "bouncingArrow")
                                          .AddMessage(Strings.TUTORIAL_DEMON_PARTY_NOSUB, Strings.TUTORIAL_DEMON_PARTY_NOSUB3, null, null, true, "bouncingArrow"));
         },
         LeftAction = view => {
            view.Dismiss ();
         },
         RightAction = view => {
            // Choosing hard mode resets DifficultyLevel to 0 and puts a difficulty selection
            // encounter at index 0 of the encounter list.
            Singleton<Session>.Instance.IsHardMode = true;
            Singleton<Session>.Instance.DifficultyLevel = 0;
            Singleton<Session>.Instance.Encounters.InsertCard (0, new DifficultySelectionEncounter ());
            view.Dismiss ();
         }
      };
   }

   public static DecisionData KrumitTheFrail () {
      return new DecisionData () {
         Props = new DecisionView.DecisionProps () {
            Text = Strings.KRUMIT_THE_FRAIL_TEXT,
            Title = Strings.KRUMIT_THE_FRAIL_TITLE,
            LeftTooltipText = Strings.KRUMIT_THE_FRAIL_LEFT,
            RightTooltipText = Strings.KRUMIT_THE_FRAIL_RIGHT,
            Card = new SimpleIconCard () {
               Title = Strings.CHOOSE_ONE,
               ColorSplash = Colors.ABILITY_ICE,
               SpritePath = Sprites.CARD_KRUMIT
            }
         },
         LeftAction = view => {
            view.Dismiss ();
         },
         RightAction = view => {
            // The card is added to the hero's deck right away; the queued task below only animates
            // it from the encounter anchor to the hero.
            AbilityData card = AbilityFactory.AbilityWithName ("Krumit");
            Singleton<Session>.Instance.Hero.Deck.AddCard (card);
            // Schedules the follow-up three positions from the end of the list, clamped at 0: with
            // TotalCount 10 it goes in at index 7, and with TotalCount 2 it goes in at 0. The
            // string matches the method name KrumitTheFrailRedux.
            Singleton<Session>.Instance.Encounters.InsertCard (Math.Max (0, Singleton<Session>.Instance.Encounters.TotalCount - 3), new DecisionEncounter ("KrumitTheFrailRedux"));

            Timeline.Instance.QueueAction (new AddSingleCardIntoDeckTask (BattleApp.Instance.CurrentEncounterAnchor, Singleton<Session>.Instance.Hero.View.gameObject, card));
            view.Dismiss ();
         }
      };
   }

   /// <summary>
   /// Excluded from random selection; it appears only when KrumitTheFrail inserts it by name.
   /// </summary>
   public static DecisionData KrumitTheFrailRedux () {
      return new DecisionData () {
         ShouldExclude = true,
         Props = new DecisionView.DecisionProps () {
            Text = Strings.KRUMIT_THE_FRAIL_REDUX_TEXT,
            Title = Strings.KRUMIT_THE_FRAIL_REDUX_TITLE,
            LeftTooltipText = Strings.KRUMIT_THE_FRAIL_REDUX_LEFT,
            RightTooltipText = Strings.KRUMIT_THE_FRAIL_REDUX_RIGHT,
            Card = new SimpleIconCard () {
               Title = Strings.CHOOSE_ONE,
               ColorSplash = Colors.ABILITY_EQUIPMENT,
               SpritePath = Sprites.CARD_KRUMITS_SIGNET_RING
            }
         },
         LeftAction = view => {
            // Looks for the first card in AllCards whose Title equals Strings.CARD_KRUMIT; the
            // same search is repeated in RightAction and BeginAction.
            AbilityData candidate = null;
            foreach (AbilityData card in Singleton<Session>.Instance.Hero.AllCards) {
               if (card.Title.Equals (Strings.CARD_KRUMIT)) {
                  candidate = card;
                  break;
               }
            }
            if (candidate != null) {
               Singleton<Session>.Instance.Hero.RemoveCard (candidate);
            } else {
               FMODUnity.RuntimeManager.PlayOneShot (Sounds.COMBAT_SELF_DAMAGE);
               Singleton<Session>.Instance.Hero.Hp.Set (1);
            }
            view.Dismiss ();
         },
         RightAction = view => {
            AbilityData candidate = null;
            foreach (AbilityData card in Singleton<Session>.Instance.Hero.AllCards) {
               if (card.Title.Equals (Strings.CARD_KRUMIT)) {
                  candidate = card;
                  break;
               }
            }
            if (candidate != null) {
               Singleton<Session>.Instance.Hero.RemoveCard (candidate);
               // Trades the found card for a signet ring. The new card's Owner is set before it
               // goes into the deck, and the queued task only animates it.
               AbilityData newCard = AbilityFactory.AbilityWithName ("KrumitsSignetRing");
               newCard.Owner = Singleton<Session>.Instance.Hero;
               Singleton<Session>.Instance.Hero.Deck.AddCard (newCard);
               Timeline.Instance.QueueAction (new AddSingleCardIntoDeckTask (BattleApp.Instance.CurrentEncounterAnchor, Singleton<Session>.Instance.Hero.View.gameObject, newCard));
            } else {
               FMODUnity.RuntimeManager.PlayOneShot (Sounds.COMBAT_SELF_DAMAGE);
               Singleton<Session>.Instance.Hero.Hp.Set (1);
            }

            view.Dismiss ();
         },
         BeginAction = data => {
            // When the card is gone, BeginAction swaps all four texts to the failed variants and
            // plays the boss sound, so the player sees why both choices now cost HP.
            AbilityData candidate = null;
            foreach (AbilityData card in Singleton<Session>.Instance.Hero.AllCards) {
               if (card.Title.Equals (Strings.CARD_KRUMIT)) {
                  candidate = card;
                  break;
               }
            }
            if (candidate == null) {
               data.Props.Title = Strings.KRUMIT_THE_FRAIL_REDUX_FAILED_TITLE;
               data.Props.Text = Strings.KRUMIT_THE_FRAIL_REDUX_FAILED_TEXT;
               data.Props.LeftTooltipText = Strings.KRUMIT_THE_FRAIL_REDUX_FAILED_LEFT;
               data.Props.RightTooltipText = Strings.KRUMIT_THE_FRAIL_REDUX_FAILED_RIGHT;
               FMODUnity.RuntimeManager.PlayOneShot (Sounds.BOSS_APPEARS);
            }
         }
      };
   }

   public static DecisionData MischeviousSpider () {
      return new DecisionData () {
         Props = new DecisionView.DecisionProps () {
            Text = Strings.MISCHIEVOUS_TEXT,
            Title = Strings.MISCHIEVOUS_SPIDER_TITLE,
            LeftTooltipText = Strings.MISCHIEVOUS_LEFT,
            RightTooltipText = Strings.MISCHIEVOUS_RIGHT,
            Card = new SimpleIconCard () {
               Title = Strings.CHOOSE_ONE,
               ColorSplash = Colors.ABILITY_SHADOW,
               SpritePath = Sprites.CARD_MISCHIEVOUS_SPIDER
            }
         },
         LeftAction = view => {
            view.Dismiss ();
         },
         RightAction = view => {
            BattleApp.Instance.UpdateGoldAndCreateCoins (15);
            // Schedules the follow-up two positions from the end, clamped at 0: with TotalCount 5
            // it goes in at index 3.
            Singleton<Session>.Instance.Encounters.InsertCard (Math.Max (0, Singleton<Session>.Instance.Encounters.TotalCount - 2), new DecisionEncounter ("MischeviousSpiderRedux"));
            view.Dismiss ();
         }
      };
   }

   public static DecisionData MischeviousSpiderRedux () {
      return new DecisionData () {
         ShouldExclude = true,
         Props = new DecisionView.DecisionProps () {
            Text = Strings.MISCHIEVOUS_SPIDER_REDUX_TEXT,
            Title = Strings.MISCHIEVOUS_SPIDER_REDUX_TITLE,
            LeftTooltipText = Strings.MISCHIEVOUS_SPIDER_REDUX_LEFT,
            RightTooltipText = Strings.MISCHIEVOUS_SPIDER_REDUX_RIGHT,
            Card = new SimpleIconCard () {
               Title = Strings.CHOOSE_ONE,
               ColorSplash = Colors.ABILITY_SHADOW,
               SpritePath = Sprites.CARD_MISCHIEVOUS_SPIDER
            }
         },
         LeftAction = view => {
            // Permanently lowers maximum Speed by 1; current Speed is not touched here.
            Singleton<Session>.Instance.Hero.Speed.UpdateMax (Singleton<Session>.Instance.Hero.Speed.Max - 1);
            view.Dismiss ();
         },
         RightAction = view => {
            // Lowers maximum HP by 5 and records the same -5 through GainLevelUpHealthBonus; the
            // max-HP changes in this class are all paired this way.
            Singleton<Session>.Instance.Hero.Hp.UpdateMax (Singleton<Session>.Instance.Hero.Hp.Max - 5);
            Singleton<Session>.Instance.Hero.GainLevelUpHealthBonus (-5, false);
            view.Dismiss ();
         }
      };
   }

   public static DecisionData VillageOfMiracles () {
      return new DecisionData () {
         Props = new DecisionView.DecisionProps () {
            Text = Strings.VILLAGE_OF_MIRACLES_TEXT,
            Title = Strings.VILLAGE_OF_MIRACLES_TITLE,
            LeftTooltipText = Strings.VILLAGE_OF_MIRACLES_LEFT,
            RightTooltipText = Strings.VILLAGE_OF_MIRACLES_RIGHT,
            Card = new SimpleIconCard () {
               Title = Strings.CHOOSE_ONE,
               ColorSplash = Colors.ABILITY_HOLY,
               SpritePath = Sprites.HEALTH
            }
         },
         LeftAction = view => {
            // Heals a flat 30 through Actions.Heal, which does not depend on the floor.
            Actions.Heal (Singleton<Session>.Instance.Hero, 30);
            view.Dismiss ();
         },
         RightAction = view => {
            // The XP grows with the floor: on CurrentFloor 2 it is (2+1)*3 = 9. BeginAction below
            // puts the same formula into the tooltip.
            BattleApp.Instance.UpdateXp ((Singleton<Session>.Instance.CurrentFloor + 1) * 3);
            view.Dismiss ();
         },
         BeginAction = data => {
            // Rewrites the right tooltip so it shows the floor-based XP amount; the value set in
            // Props above is replaced here.
            data.Props.RightTooltipText = string.Format (Strings.VILLAGE_OF_MIRACLES_RIGHT, (Singleton<Session>.Instance.CurrentFloor + 1) * 3);
         }
      };
   }

   public static DecisionData MerchantsBargain () {
      // Takes the first card of the deck when the data is built, so the deck needs at least one
      // card. Text, tooltip, reward and removal all refer to this captured card.
      var data = Singleton<Session>.Instance.Hero.Deck.Cards [0];
      return new DecisionData () {
         Props = new DecisionView.DecisionProps () {
            Text = string.Format (Strings.MERCHANTS_BARGAIN_TEXT, data.TitleWithCardLevel, Stats.GoldCostForCardLevel(data.Level)),
            Title = Strings.MERCHANTS_BARGAIN_TITLE,
            LeftTooltipText = Strings.MERCHANTS_BARGAIN_LEFT_TEXT,
            RightTooltipText = string.Format (Strings.MERCHANTS_BARGAIN_RIGHT_TEXT, data.TitleWithCardLevel, Stats.GoldCostForCardLevel(data.Level)),
            Card = new SimpleIconCard () {
               Title = data.TitleWithCardLevel,
               ColorSplash = data.SplashColor,
               SpritePath = data.Sprite
            }
         },
         LeftAction = view => {
            view.Dismiss ();
         },
         RightAction = view => {
            // Pays the gold shown in the text, computed again from the card's current Level, and
            // then removes that exact card from the hero.
            BattleApp.Instance.UpdateGoldAndCreateCoins (Stats.GoldCostForCardLevel(data.Level));
            Singleton<Session>.Instance.Hero.RemoveCard (data);
            view.Dismiss ();
         }
      };
   }

   public static DecisionData ThePeoplesChampion () {
      // Per-floor multipliers that the actions and BeginAction scale by (CurrentFloor + 1).
      int goldAmountPerFloor = 5;
      int healthLostPerFloor = 4;
      int xpGainedPerFloor = 4;
      return new DecisionData () {
         Props = new DecisionView.DecisionProps () {
            Text = Strings.THE_PEOPLES_CHAMPION_TEXT,
            Title = Strings.THE_PEOPLES_CHAMPION_TITLE,
            LeftTooltipText = string.Format (Strings.THE_PEOPLES_CHAMPION_LEFT, healthLostPerFloor, xpGainedPerFloor),
            RightTooltipText = Strings.THE_PEOPLES_CHAMPION_RIGHT,
            Card = new SimpleIconCard () {
               Title = Strings.CHOOSE_ONE,
               ColorSplash = Colors.COLOR_SPLASH_GRAY,
               SpritePath = Sprites.CARD_MACE
            }
         },
         LeftAction = view => {
            // On CurrentFloor 2 the reward is 3*4 = 12 XP and the cost is 3*4 = 12 HP.
            int reward = (Singleton<Session>.Instance.CurrentFloor + 1) * xpGainedPerFloor;
            int healthCost = (Singleton<Session>.Instance.CurrentFloor + 1) * healthLostPerFloor;
            // The strict > means HP equal to the cost does not subtract: with Current 12 and cost
            // 12, HP is set to 1, so this choice never brings the hero to 0.
            if (Singleton<Session>.Instance.Hero.Hp.Current > healthCost) {
               Singleton<Session>.Instance.Hero.Hp.Update (-healthCost);
            } else {
               Singleton<Session>.Instance.Hero.Hp.Set (1);
            }
            BattleApp.Instance.UpdateXp (reward);
            view.Dismiss ();
         },
         RightAction = view => {
            int goldReward = (Singleton<Session>.Instance.CurrentFloor + 1) * goldAmountPerFloor;
            goldReward = 10;
            BattleApp.Instance.UpdateGoldAndCreateCoins (goldReward);
            view.Dismiss ();
         },
         BeginAction = data => {
            int xpReward = (Singleton<Session>.Instance.CurrentFloor + 1) * xpGainedPerFloor;
            int goldReward = (Singleton<Session>.Instance.CurrentFloor + 1) * goldAmountPerFloor;
            goldReward = 10;
            int healthCost = (Singleton<Session>.Instance.CurrentFloor + 1) * healthLostPerFloor;
            // Recomputes the left tooltip with the floor-scaled numbers, replacing the per-floor
            // values formatted into Props above.
            data.Props.LeftTooltipText = string.Format (Strings.THE_PEOPLES_CHAMPION_LEFT, healthCost, xpReward);
            data.Props.RightTooltipText = Strings.THE_PEOPLES_CHAMPION_RIGHT;
         }
      };
   }

   public static DecisionData Transmutation () {
      // The card shown and later removed is the deck's first card at the moment the data is built.
      var origCard = Singleton<Session>.Instance.Hero.Deck.Cards [0];
      return new DecisionData () {
         Props = new DecisionView.DecisionProps () {
            Text = Strings.TRANSMUTATION_TEXT,
            Title = Strings.TRANSMUTATION_TITLE,
            LeftTooltipText = Strings.TRANSMUTATION_LEFT,
            RightTooltipText = Strings.TRANSMUTATION_RIGHT,
            Card = new SimpleIconCard () {
               Title = origCard.TitleWithCardLevel,
               ColorSplash = origCard.SplashColor,
               SpritePath = origCard.Sprite
            }
         },
         RightAction = view => {

            // Takes the card shown on the event, the first when the event was built.
            AbilityData removedCard = origCard;
            Singleton<Session>.Instance.Hero.Deck.RemoveCard (removedCard);

            // The replacement card from Procedural.GenerateTreasure goes into the discard pile,
            // not the deck the original was taken from.
            AbilityData card = Procedural.GenerateTreasure ();
            Singleton<Session>.Instance.Hero.Discard.AddCard (card);

            // A view is created for the new card so the queued task can animate it toward the
            // hero.
            AbilityCard newCardView = Ui.ShowAbilityView (card);
            Timeline.Instance.QueueAction (new AddSingleCardIntoDeckTask (newCardView.gameObject, Singleton<Session>.Instance.Hero.View.gameObject, newCardView));
            view.Dismiss ();
         },
         LeftAction = view => {
            view.Dismiss ();
         }
      };
   }

   public static DecisionData BandOfClones () {
      var origCard = Singleton<Session>.Instance.Hero.Deck.Cards [0];
      return new DecisionData () {
         Props = new DecisionView.DecisionProps () {
            Text = Strings.BAND_OF_CLONES_DESCRIPTION,
            Title = Strings.BAND_OF_CLONES,
            LeftTooltipText = Strings.BAND_OF_CLONES_TITLE_LEFT,
            RightTooltipText = Strings.BAND_OF_CLONES_TITLE_RIGHT,
            Card = new SimpleIconCard () {
               Title = origCard.TitleWithCardLevel,
               ColorSplash = origCard.SplashColor,
               SpritePath = origCard.Sprite
            }
         },
         RightAction = view => {

            // Makes a fresh instance from the original's Identifier and copies its Level and
            // Owner, so the clone is a separate object at the same level.
            AbilityData card = AbilityFactory.AbilityWithName (origCard.Identifier);
            card.Level = origCard.Level;
            card.Owner = Singleton<Session>.Instance.Hero;

            Singleton<Session>.Instance.Hero.Discard.AddCard (card);

            // The animated view is built from origCard; since the clone shares its identifier and
            // level, the same card is shown.
            AbilityCard newCardView = Ui.ShowAbilityView (origCard);
            Timeline.Instance.QueueAction (new AddSingleCardIntoDeckTask (newCardView.gameObject, Singleton<Session>.Instance.Hero.View.gameObject, newCardView));
            view.Dismiss ();
         },
         LeftAction = view => {
            // Turning the clones down removes the shown card from the deck.
            Singleton<Session>.Instance.Hero.Deck.RemoveCard (origCard);
            view.Dismiss ();
         }
      };
   }

   public static DecisionData DevilsBargain () {
      AbilityData origCard = null;
      try {
         // Picks the first deck card below Stats.MAX_CARD_LEVEL that CanBeUpgraded. If none
         // exists, First throws and the catch returns ThePeoplesChampion instead; ValidQuests
         // still stores that result under the id DevilsBargain.
         origCard = Singleton<Session>.Instance.Hero.Deck.Cards.Where (card => card.Level < Stats.MAX_CARD_LEVEL && card.CanBeUpgraded).First ();
      } catch (Exception) {
         return ThePeoplesChampion ();
      }

      return new DecisionData () {
         Props = new DecisionView.DecisionProps () {
            Text = Strings.DEVILS_BARGAIN_DESCRIPTION,
            Title = Strings.DEVILS_BARGAIN,
            LeftTooltipText = Strings.DEVILS_BARGAIN_TITLE_LEFT,
            RightTooltipText = Strings.DEVILS_BARGAIN_TITLE_RIGHT,
            Card = new SimpleIconCard () {
               Title = origCard.TitleWithCardLevel,
               ColorSplash = origCard.SplashColor,
               SpritePath = origCard.Sprite
            }
         },
         RightAction = view => {
            // Costs 3 maximum HP, recorded through GainLevelUpHealthBonus as well.
            Singleton<Session>.Instance.Hero.Hp.UpdateMax (Singleton<Session>.Instance.Hero.Hp.Max - 3);
            Singleton<Session>.Instance.Hero.GainLevelUpHealthBonus (-3, false);

            // Raises the captured card's level in place. At build time its level was below the
            // maximum, so one step keeps it within range.
            origCard.Level++;
            view.Dismiss ();
         },
         LeftAction = view => {
            view.Dismiss ();
         }
      };
   }

   public static DecisionData TheDemonInside () {
      return new DecisionData () {
         Props = new DecisionView.DecisionProps () {
            Text = Strings.DEVILS_BARGAIN2_DESCRIPTION,
            Title = Strings.DEVILS_BARGAIN2,
            LeftTooltipText = Strings.DEVILS_BARGAIN2_TITLE_LEFT,
            RightTooltipText = Strings.DEVILS_BARGAIN2_TITLE_RIGHT,
            Card = new SimpleIconCard () {
               Title = Strings.CHOOSE_ONE,
               ColorSplash = Colors.ABILITY_SHADOW,
               SpritePath = Sprites.CARD_RITUAL
            }
         },
         RightAction = view => {
            // Trades 5 maximum HP for +1 maximum Speed, then fills Speed to its new maximum.
            Singleton<Session>.Instance.Hero.Hp.UpdateMax (Singleton<Session>.Instance.Hero.Hp.Max - 5);
            Singleton<Session>.Instance.Hero.GainLevelUpHealthBonus (-5, false);

            Singleton<Session>.Instance.Hero.Speed.UpdateMax (Singleton<Session>.Instance.Hero.Speed.Max + 1);
            Singleton<Session>.Instance.Hero.Speed.SetToMax ();

            view.Dismiss ();
         },
         LeftAction = view => {
            // Takes 15 current HP, never going below 1: Current 20 becomes 5, and Current 10 gives
            // -5, clamped to 1. MinLevel 1 keeps this event out of ValidQuests on floor 0.
            int amountLost = Singleton<Session>.Instance.Hero.Hp.Current - 15;
            Singleton<Session>.Instance.Hero.Hp.Set (Math.Max (1, amountLost));

            view.Dismiss ();

         },
         MinLevel = 1
      };
   }

   public static DecisionData Irradiation () {
      return new DecisionData () {
         Props = new DecisionView.DecisionProps () {
            Text = Strings.IRRADIATION_TEXT,
            Title = Strings.IRRADIATION_TITLE,
            LeftTooltipText = Strings.IRRADIATION_LEFT,
            RightTooltipText = Strings.IRRADIATION_RIGHT,
            Card = new SimpleIconCard () {
               Title = Strings.CHOOSE_ONE,
               ColorSplash = Colors.COLOR_SICK_GREEN,
               SpritePath = Sprites.CARD_NUCLEAR
            }
         },
         LeftAction = view => {
            view.Dismiss ();
         },
         RightAction = view => {
            // The cost is 10% of maximum HP, cut to an int: Max 45 gives 4, and Max 9 gives 0.
            int hpLost = (int)(Singleton<Session>.Instance.Hero.Hp.Max * 0.1f);
            int staminaGain = 2;

            // Adds 2 maximum Stamina, fills Stamina to the new maximum and records the same +2
            // through GainLevelUpStaminaBonus.
            Singleton<Session>.Instance.Hero.Stamina.UpdateMax (Singleton<Session>.Instance.Hero.Stamina.Max + staminaGain);
            Singleton<Session>.Instance.Hero.Stamina.SetToMax ();

            Singleton<Session>.Instance.Hero.GainLevelUpStaminaBonus (staminaGain);

            // Applies the HP cost to maximum HP and records the negative bonus, as the other
            // max-HP changes here do.
            Singleton<Session>.Instance.Hero.Hp.UpdateMax (Singleton<Session>.Instance.Hero.Hp.Max - hpLost);
            Singleton<Session>.Instance.Hero.GainLevelUpHealthBonus (-hpLost, false);

            view.Dismiss ();

         }
      };
   }

   public static DecisionData BladePrinceDojo () {
      int maxHpGain = 6;
      return new DecisionData () {
         Props = new DecisionView.DecisionProps () {
            Text = Strings.BLADE_PRINCE_DOJO_DESCRIPTION,
            Title = Strings.BLADE_PRINCE_DOJO_TITLE,
            LeftTooltipText = Strings.BLADE_PRINCE_DOJO_LEFT,
            RightTooltipText = string.Format (Strings.BLADE_PRINCE_DOJO_RIGHT, maxHpGain),
            Card = new SimpleIconCard () {
               Title = Strings.CHOOSE_ONE,
               ColorSplash = Colors.COLOR_SPLASH_SHADOW,
               SpritePath = Sprites.CARD_EVISCERATE
            }
         },
         LeftAction = view => {
            // Pays a flat 15 gold.
            BattleApp.Instance.UpdateGoldAndCreateCoins (15);
            view.Dismiss ();
         },
         RightAction = view => {
            // Raises maximum HP by 6, records the bonus, and also heals 6 so current HP moves up
            // along with the maximum.
            Singleton<Session>.Instance.Hero.Hp.UpdateMax (Singleton<Session>.Instance.Hero.Hp.Max + maxHpGain);
            Singleton<Session>.Instance.Hero.GainLevelUpHealthBonus (maxHpGain, false);
            Singleton<Session>.Instance.Hero.Hp.Update (maxHpGain);
            view.Dismiss ();

         }
      };
   }

   public static DecisionData TheMadAlchemist () {
      
      // The potion is generated once, when the data is built. Its description is added to the
      // right tooltip, and this same instance is the card given on purchase.
      AbilityData potionCard = Procedural.GenerateRandomPotion ();
      return new DecisionData () {
         Props = new DecisionView.DecisionProps () {
            Text = Strings.THE_MAD_ALCHEMIST_TITLE_DESCRIPTION,
            Title = Strings.THE_MAD_ALCHEMIST_TITLE, 
            LeftTooltipText = Strings.THE_MAD_ALCHEMIST_TITLE_LEFT,
            RightTooltipText = Strings.THE_MAD_ALCHEMIST_TITLE_RIGHT + " (" + potionCard.Description + ")",
            Card = new SimpleIconCard () {
               Title = potionCard.Title,
               ColorSplash = potionCard.SplashColor,
               SpritePath = Sprites.CARD_POTION
            }
         },
         LeftAction = view => {
            view.Dismiss ();
         },
         RightAction = view => {
            // Charges 3 gold by passing a negative amount, and plays the coin sound.
            BattleApp.Instance.UpdateGoldAndCreateCoins (-3);
            FMODUnity.RuntimeManager.PlayOneShot (Sounds.COIN);
            // Sets Owner before the potion is added to the deck, then shows a view for the queued
            // animation.
            potionCard.Owner = Singleton<Session>.Instance.Hero;
            Singleton<Session>.Instance.Hero.Deck.AddCard (potionCard);
            AbilityCard newCardView = Ui.ShowAbilityView (potionCard);
            Timeline.Instance.QueueAction (new AddSingleCardIntoDeckTask (newCardView.gameObject, Singleton<Session>.Instance.Hero.View.gameObject, newCardView));
            view.Dismiss ();
         },
      };
   }

   /*
   * String Lookup stuff, you know how it goes
   */

   public static List<string> AllDecisionQuestNames {
      // Reflects over the public methods of this class and keeps those that return DecisionData
      // and take no parameters. LookupByName and ValidQuests drop out by their signature, while
      // the excluded follow-ups are kept and filtered later.
      get {
         var result = new List<string> ();
         var type = typeof(DecisionLookup);
         var methods = type.GetMethods ();
         foreach (var method in methods) {
            if (method.ReturnType == typeof(DecisionData) && method.GetParameters ().Length == 0) {
               result.Add (method.Name);
            }
         }
         return result;
      }
   }

   public static List<DecisionData> ValidQuests () {
      List<DecisionData> result = new List<DecisionData> ();
      // Builds the cache only once: each name is invoked through LookupByName and tagged with its
      // method name as Id.
      if (_allDecisions == null) {
         _allDecisions = new List<DecisionData> ();
         foreach (string decisionName in AllDecisionQuestNames) {
            DecisionData data = LookupByName (decisionName);
            data.Id = decisionName;
            _allDecisions.Add (data);
         }
      }

      // Where and ToList make new lists, so the filters below never change the shared cache.
      result = _allDecisions;

      // Keeps only events whose Id is in the session's PotentialSideQuests.
      result = result.Where (data => Singleton<Session>.Instance.PotentialSideQuests.Contains(data.Id)).ToList(); 

      // Keeps events whose MinLevel is at most CurrentFloor: MinLevel 1 is dropped on floor 0 and
      // kept from floor 1.
      result = result.Where (data => data.MinLevel <= Singleton<Session>.Instance.CurrentFloor).ToList (); 
      // Drops follow-ups and other excluded events, which are reached only by name.
      result = result.Where (data => !data.ShouldExclude).ToList ();
      Debug.Log("valid quests: " + result.Count);
      foreach(var e in result) {
         Debug.Log("valid: " + e.Id);
      }
      // Shuffles by sorting on a fresh Guid string per item, so the order is random on every call.
      result = result.OrderBy (o => Guid.NewGuid().ToString ()).ToList ();
      return result;
   }

   public static DecisionData LookupByName (string name) {
      // Upper-cases the first character and strips spaces: "merchantsBargain" becomes
      // "MerchantsBargain". An empty name throws, because Substring(0, 1) needs one character.
      string lookupString = name.Substring (0, 1).ToUpper () + name.Substring (1);
      lookupString = lookupString.Replace (" ", string.Empty);
      var type = typeof(DecisionLookup);
      var methods = type.GetMethods ();
      // GetMethod matches case-sensitively, so the all-lower-case form of the name is tried when
      // the normalized form has no match.
      MethodInfo method = type.GetMethod (lookupString) != null ? type.GetMethod (lookupString) : type.GetMethod (name.ToLower ());
      if (method != null) {
         // Static and parameterless, so it is invoked with no target and no arguments. Id is set
         // to the name exactly as it was passed in.
         var ret = method.Invoke (null, null) as DecisionData;
         ret.Id = name;
         return ret;
      }
      // When no method matches, a custom exception is recorded with Crashlytics, a message is
      // printed and null is returned.
      Fabric.Crashlytics.Crashlytics.RecordCustomException("fatal - decisionData lookup", name, "no stack trace");
      MonoBehaviour.print ("NO DECISION DATA WITH THAT NAME " + name);

      return null;
   }
}
