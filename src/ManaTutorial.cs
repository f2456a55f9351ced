/*
 * Explains mana on the first spell card drawn after SkipCardTutorial has stored its state
 * variable. The speech points at the current card and, on the second message, at its first charge
 * icon. While the speech runs, the card's ChoiceView is disabled. When the speech manager reports
 * Completed after this module is complete, the card is re-enabled and both speech handlers detach.
 * The module is marked complete on the first draw that passes the state check, whether or not that
 * card was a spell.
 */
using System;
using UnityEngine;

public class ManaTutorial : TutorialModule
{
  protected override void SetupListeners()
  {
    Singleton<TutorialManager>.Instance.AbilityCardDrawn += TutorialManager_Instance_AbilityCardDrawn;
    Singleton<SpeechManager>.Instance.MessageShown += Instance_MessageShown;
    Singleton<SpeechManager>.Instance.Completed += Instance_Completed;
  }

  private void Instance_Completed()
  {
    // Completed can fire for earlier speeches; those are ignored until this module has been marked
    // complete.
    if (!_isCompleted)
    {
      return;
    }

    Singleton<SpeechManager>.Instance.Completed -= Instance_Completed;
    Singleton<Session>.Instance.Hero.CurrentCard.View.GetComponent<ChoiceView>().IsDisabled = false;

    // Remove the mana tutorial handling from the speech manager
    Singleton<SpeechManager>.Instance.MessageShown -= Instance_MessageShown;
  }

  private void TutorialManager_Instance_AbilityCardDrawn(AbilityData card)
  {
    // GetStateVariable returns null until SkipCardTutorial's Instance_AbilitySkipped has stored
    // its value, so earlier draws are passed over and the handler stays attached.
    if (Singleton<TutorialManager>.Instance.GetStateVariable(typeof(SkipCardTutorial).Name) == null)
    {
      return;
    }

    // A non-spell draw queues no speech, yet still falls through to the completion steps below.
    if (card is Spell)
    {
      CardView cardView = Singleton<Session>.Instance.Hero.CurrentCard.View;

      Timeline.Instance.QueueAction(new ShowSpeechTask(Strings.TUTORIAL_MANA_TITLE_NOSUB,
                                                       Strings.TUTORIAL_MANA_TEXT_NOSUB0,
                                                       cardView.gameObject,
                                                       null,
                                                       "bouncingArrow")
                     .AddMessage(Strings.TUTORIAL_MANA_TITLE_NOSUB,
                                 Strings.TUTORIAL_MANA_TEXT_NOSUB1,
                                 cardView.gameObject,
                                 (cardView as AbilityCard).ChargeIcons[0].gameObject,
                                 true,
                                 "bouncingArrow")
                     .AddMessage(Strings.TUTORIAL_MANA_TITLE_NOSUB,
                                 Strings.TUTORIAL_MANA_TEXT_NOSUB2,
                                 cardView.gameObject,
                                 null,
                                 true,
                                 "bouncingArrow")
                     .AddMessage(Strings.TUTORIAL_MANA_TITLE_NOSUB,
                                 Strings.TUTORIAL_MANA_TEXT_NOSUB3,
                                 cardView.gameObject,
                                 null,
                                 true,
                                 "bouncingArrow")
                     .AddMessage(Strings.TUTORIAL_MANA_TITLE_NOSUB,
                                 Strings.TUTORIAL_MANA_TEXT_NOSUB4,
                                 cardView.gameObject,
                                 null,
                                 true,
                                 "bouncingArrow"));
    }

    _isCompleted = true;
    Singleton<TutorialManager>.Instance.NotifyModuleCompleted(this);

    Singleton<TutorialManager>.Instance.AbilityCardDrawn -= TutorialManager_Instance_AbilityCardDrawn;
  }

  private void Instance_MessageShown(SpeechMessage message)
  {
    // The first mana message disables the card so it cannot be swiped during the explanation;
    // Instance_Completed re-enables it.
    if (message.Info.Equals(Strings.TUTORIAL_MANA_TEXT_NOSUB0))
    {
      Singleton<Session>.Instance.Hero.CurrentCard.View.GetComponent<ChoiceView>().IsDisabled = true;
    }
    else if (message.Info.Equals(Strings.TUTORIAL_MANA_TEXT_NOSUB4))
    {
    }
  }
}
