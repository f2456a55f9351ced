/*
 * Sets up the battle scene at the start of a run. It loads persistent data, places the hero view
 * and the settings button, queues their drop-in animations and then the first encounter, wires the
 * settings button, and configures the tutorial. All of this runs synchronously. The queued
 * animations run only after this task completes. With the tutorial on, the hero's deck is
 * reordered so the first draws are fixed cards.
 */
using DG.Tweening;
using System;
using System.Linq;
using UnityEngine;

public class CommonSetupTask : Task
{
	public CommonSetupTask () {}

	public override void Play()
	{
        PersistentData.Instance.Load();

        Timeline.Instance.QueueAction(new DropObjectIntoPositionTask(BattleApp.Instance.SettingsButtonRoot, false, 0.5f));

		Ui.MoveOffscreen(BattleApp.Instance.SettingsButtonRoot);

		BattleApp.Instance.HeroView = Ui.ShowUnit(Session.Instance.Hero);
		BattleApp.Instance.HeroView.MoveToPosition(BattleApp.Instance.HeroAnchor);
		Ui.MoveToForground(BattleApp.Instance.HeroView.gameObject, 0);
		BattleApp.Instance.HeroView.Tapped += BattleApp.Instance.HeroView_Tapped;

        if (!PersistentData.Instance.IsAmbientEnabled)
        {
            BattleApp.Instance.TavernAmbience.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
        }

        Timeline.Instance.QueueAction(new WaitTask(0.5f));
        Timeline.Instance.QueueAction(new DropObjectIntoPositionTask(BattleApp.Instance.HeroView.gameObject, true, 0.2f));

        Timeline.Instance.QueueAction(new BeginNextEncounterTask());

        // Cards[0] is read before BeginNextEncounterTask draws it, because that task runs later.
        // The default bottom bar is shown unless that card is a biome selection.
        if (Session.Instance.Encounters.Cards[0].GetType() != typeof(BiomeSelectionEvent))
        {
            Singleton<BottomBarManager>.Instance.ShowDefault();
        }



        // During a biome selection or a story encounter, the button does nothing unless a battle
        // is going. It never opens settings while the tutorial manager has the tutorial enabled.
        BattleApp.Instance.SettingsButton.onClick.AddListener(() =>
        {
            if (Session.Instance.Encounters.Cards.Count > 0)
            {
                if (Session.Instance.Encounters.Cards[0] is BiomeSelectionEvent || Session.Instance.Encounters.Cards[0] is StoryEncounter)
                {
                    if (!BattleApp.Instance.IsBattleGoing)
                        return;
                }
            }

            if (!TutorialManager.Instance.IsTutorialEnabled)
                BattleApp.Instance.ShowSettings();
        });

        BattleApp.Instance.SyncAll();

        if (Session.Instance.IsTutorialEnabled)
        {
            Singleton<TutorialManager>.Instance.Reset();
            Singleton<TutorialManager>.Instance.RegisterModule(new BiomeSelectionTutorial());
            Singleton<TutorialManager>.Instance.RegisterModule(new FirstEncounterTutorial());
            Singleton<TutorialManager>.Instance.RegisterModule(new PlayCardTutorial());
            Singleton<TutorialManager>.Instance.RegisterModule(new SkipCardTutorial());
            Singleton<TutorialManager>.Instance.RegisterModule(new FinishBattleTutorial());

            if (Session.Instance.Hero.IsMagicUser)
            {
                Singleton<TutorialManager>.Instance.RegisterModule(new ManaTutorial());
            }

            Singleton<TutorialManager>.Instance.IsTutorialEnabled = true;



            Unit hero = BattleApp.Instance.HeroView.Data;

            // Add another slash copy to make it the first card
            int len = hero.AllCards.Where(card => card.Title.Equals(Strings.CARD_SLASH) && card.Level == 0).Count();

            // With fewer than two level-0 Slash cards, two abilities named Attack are added, one
            // at the end of the deck and one at index 0.
            if (len < 2)
            {
                AbilityData card = AbilityFactory.AbilityWithName("Attack");
                hero.Deck.AddCard(card);

                card = AbilityFactory.AbilityWithName("Attack");
                hero.Deck.InsertCard(0, card);
            }

            // The first level-0 Slash is moved to index 0, then the last one is. If these are two
            // different cards, both end up in the two front slots. First() requires at least one
            // such card.
            AbilityData firstSlash = hero.AllCards.Where(card => card.Title.Equals(Strings.CARD_SLASH) && card.Level == 0).First();
            hero.Deck.RemoveCard(firstSlash);
            hero.Deck.InsertCard(0, firstSlash);

            AbilityData lastSlash = hero.AllCards.Where(card => card.Title.Equals(Strings.CARD_SLASH) && card.Level == 0).Last();
            hero.Deck.RemoveCard(lastSlash);
            hero.Deck.InsertCard(0, lastSlash);

            if (Session.Instance.Hero.IsMagicUser)
            {
                // For magic users, the first Spell is moved to index 2, right behind the two front
                // cards.
                AbilityData spell = hero.AllCards.Where(card => card is Spell).First();
                hero.Deck.RemoveCard(spell);
                hero.Deck.InsertCard(2, spell);
            }
        }
        else
        {
            Singleton<TutorialManager>.Instance.IsTutorialEnabled = false;
        }



        NotifyCompletion();
	}
}
