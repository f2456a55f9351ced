/*
 * Teaches playing a card on the first ability draw. It queues five messages about the card, its
 * stamina cost and the hero's stamina icon, ending on a swipe arrow over the card. MessageShown
 * disables the card during the explanation. On the last message it locks the continue control and
 * re-enables the card with left swipe blocked. Playing the ability stores this module's state
 * variable, which SkipCardTutorial waits for, then marks the module complete and advances the
 * speech.
 */
using UnityEngine;

public class PlayCardTutorial : TutorialModule
{
	protected override void SetupListeners()
	{
		Singleton<TutorialManager>.Instance.AbilityCardDrawn += Instance_AbilityCardDrawn;
		Singleton<TutorialManager>.Instance.AbilityPlayed += Instance_AbilityPlayed;
		Singleton<SpeechManager>.Instance.MessageShown += Instance_MessageShown;
	}

	private void Instance_AbilityCardDrawn(AbilityData data)
	{
		// The card is read once at draw time; the MessageShown handler reads Hero.CurrentCard
		// again when each message appears.
		CardView cardView = Singleton<Session>.Instance.Hero.CurrentCard.View;

		Timeline.Instance.QueueAction(new ShowSpeechTask(Strings.TUTORIAL_PLAYING_CARDS_TITLE_NOSUB,
						                                                 Strings.TUTORIAL_PLAYING_CARDS_TEXT_NOSUB0,
                                                             cardView.gameObject,
			                                                 null,
                                                             "bouncingArrow")
				       .AddMessage(Strings.TUTORIAL_PLAYING_CARDS_TITLE_NOSUB,
				    		           Strings.TUTORIAL_PLAYING_CARDS_TEXT_NOSUB1,
                               cardView.gameObject,
                               (cardView as AbilityCard).Stamina.gameObject,
				    		           true,
                               "bouncingArrow")
				       .AddMessage(Strings.TUTORIAL_PLAYING_CARDS_TITLE_NOSUB,
				    		           Strings.TUTORIAL_PLAYING_CARDS_TEXT_NOSUB2,
                               Singleton<Session>.Instance.Hero.View.gameObject,
                               Singleton<Session>.Instance.Hero.View.StaminaIcon.gameObject,
				    		           true,
                               "bouncingArrow")
				       .AddMessage(Strings.TUTORIAL_PLAYING_CARDS_TITLE_NOSUB,
				    		           Strings.TUTORIAL_PLAYING_CARDS_TEXT_NOSUB3,
                               cardView.gameObject,
                               null,
                               true,
                               "bouncingArrow")
				       .AddMessage(Strings.TUTORIAL_PLAYING_CARDS_TITLE_NOSUB,
				    		           Strings.TUTORIAL_PLAYING_CARDS_TEXT_NOSUB4,
				    		           cardView.gameObject,
				    		           cardView.gameObject,
				    		           true,
				    		           "swipeArrow"));
    
    // Only the first draw queues this speech; AbilityPlayed stays subscribed until a card is
    // played.
    Singleton<TutorialManager>.Instance.AbilityCardDrawn -= Instance_AbilityCardDrawn;
  }

	private void Instance_MessageShown(SpeechMessage message)
	{
		// Messages are matched by their Info text, so the first message disables the card and the
		// last one hands control back to it.
		if (message.Info.Equals(Strings.TUTORIAL_PLAYING_CARDS_TEXT_NOSUB0))
		{
			Singleton<Session>.Instance.Hero.CurrentCard.View.GetComponent<ChoiceView>().IsDisabled = true;
		}
		else if (message.Info.Equals(Strings.TUTORIAL_PLAYING_CARDS_TEXT_NOSUB4))
		{
			Singleton<SpeechManager>.Instance.DisableContinue(true);
			Singleton<Session>.Instance.Hero.CurrentCard.View.GetComponent<ChoiceView>().IsDisabled = false;
			Singleton<Session>.Instance.Hero.CurrentCard.View.GetComponent<ChoiceView>().IsLeftSwipeDisabled = true;
			// Detached after the final message, so later speeches are not matched here.
			Singleton<SpeechManager>.Instance.MessageShown -= Instance_MessageShown;
		}
	}

	private void Instance_AbilityPlayed(AbilityData data)
	{
		// Stores the string form of true under this class name. UpdateStateVariable uses
		// Dictionary.Add, which throws on a duplicate key; the handler detaches below, so it
		// stores only once.
		Singleton<TutorialManager>.Instance.UpdateStateVariable(GetType().Name, true.ToString());

		_isCompleted = true;
		Singleton<TutorialManager>.Instance.NotifyModuleCompleted(this);

		Singleton<TutorialManager>.Instance.AbilityPlayed -= Instance_AbilityPlayed;
		// Continue without force still advances, because the final message was created with
		// continueOnTap true.
		Singleton<SpeechManager>.Instance.Continue();
	}
}
