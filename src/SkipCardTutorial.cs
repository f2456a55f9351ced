/*
 * Teaches skipping a card on the first ability draw after PlayCardTutorial has stored its state
 * variable. It queues five messages pointing at the monster's health icon, the hero's stamina icon
 * and finally the current card with a skip arrow. The last message locks continue and disables
 * right swipe on the card. Skipping the ability stores this module's state variable, which unlocks
 * ManaTutorial, and advances the speech.
 */
using System;
using UnityEngine;

public class SkipCardTutorial : TutorialModule
{
	protected override void SetupListeners()
	{
		Singleton<TutorialManager>.Instance.AbilityCardDrawn += Instance_AbilityCardDrawn;
		Singleton<TutorialManager>.Instance.AbilitySkipped += Instance_AbilitySkipped;
		Singleton<SpeechManager>.Instance.MessageShown += Instance_MessageShown;
	}

	private void Instance_AbilityCardDrawn(AbilityData data)
	{
		// Draws before PlayCardTutorial's AbilityPlayed handler has stored its key return null
		// here, so this speech waits for the next draw after a card was played.
		if (Singleton<TutorialManager>.Instance.GetStateVariable(typeof(PlayCardTutorial).Name) == null)
		{
			return;
		}

		// Both views are cast to UnitView further down to reach their health and stamina icons.
		CardView heroCardView = Singleton<Session>.Instance.Hero.View;
		CardView monsterCardView = BattleApp.Instance.CurrentMonster.View;
		Timeline.Instance.QueueAction(new ShowSpeechTask(Strings.TUTORIAL_SKIPPING_CARDS_TITLE_NOSUB,
					                                               Strings.TUTORIAL_SKIPPING_CARDS_TEXT_NOSUB0,
			                                                   monsterCardView.gameObject,
				                                               (monsterCardView as UnitView).HealthIcon.gameObject,
                                                           "bouncingArrow")
				       .AddMessage(Strings.TUTORIAL_SKIPPING_CARDS_TITLE_NOSUB,
				                   Strings.TUTORIAL_SKIPPING_CARDS_TEXT_NOSUB1,
						               heroCardView.gameObject,
                           (heroCardView as UnitView).StaminaIcon.gameObject,
						               true,
                           "bouncingArrow")
				       .AddMessage(Strings.TUTORIAL_SKIPPING_CARDS_TITLE_NOSUB,
				                   Strings.TUTORIAL_SKIPPING_CARDS_TEXT_NOSUB2,
                           null,
                           null,
                           true,
                           "bouncingArrow")
				       .AddMessage(Strings.TUTORIAL_SKIPPING_CARDS_TITLE_NOSUB,
				                   Strings.TUTORIAL_SKIPPING_CARDS_TEXT_NOSUB3,
				                   null,
				                   null,
				                   true,
                           "bouncingArrow")
				       .AddMessage(Strings.TUTORIAL_SKIPPING_CARDS_TITLE_NOSUB,
				                   Strings.TUTORIAL_SKIPPING_CARDS_TEXT_NOSUB4,
						               Singleton<Session>.Instance.Hero.CurrentCard.View.gameObject,
						               Singleton<Session>.Instance.Hero.CurrentCard.View.gameObject,
                           true,
                           "skipArrow"));

		// Completion is set as soon as the speech is queued; the skip itself only records the
		// state variable and advances the speech.
		_isCompleted = true;
		Singleton<TutorialManager>.Instance.NotifyModuleCompleted(this);
    
    Singleton<TutorialManager>.Instance.AbilityCardDrawn -= Instance_AbilityCardDrawn;
  }

	private void Instance_MessageShown(SpeechMessage message)
	{
		if (message.Info.Equals(Strings.TUTORIAL_SKIPPING_CARDS_TEXT_NOSUB4))
		{
			Singleton<SpeechManager>.Instance.DisableContinue(true);
			// Right swipe is blocked here, the opposite direction to the left swipe that
			// PlayCardTutorial blocked.
			Singleton<Session>.Instance.Hero.CurrentCard.View.GetComponent<ChoiceView>().IsRightSwipeDisabled = true;
			Singleton<SpeechManager>.Instance.MessageShown -= Instance_MessageShown;
		}
	}

	private void Instance_AbilitySkipped(AbilityData data)
	{
		Singleton<TutorialManager>.Instance.UpdateStateVariable(GetType().Name, true.ToString());

		Singleton<TutorialManager>.Instance.AbilitySkipped -= Instance_AbilitySkipped;
		// Continue without force advances, because the final message keeps continueOnTap true.
		Singleton<SpeechManager>.Instance.Continue();
	}
}
