/*
 * Teaches the first monster encounter: when a MonsterEncounter starts, it queues five messages,
 * the last one on the encounter card with a swipe arrow and continueOnTap false. While those
 * messages show, MessageShown keeps the card's ChoiceView disabled. On the last message it
 * re-enables the card and locks the continue control, so the player must act on the card. Playing
 * or skipping the encounter clears every listener and asks the speech to continue with force. The
 * module counts as complete once the speech is queued.
 */
using System;
using UnityEngine;

public class FirstEncounterTutorial : TutorialModule
{
	protected override void ClearListeners()
	{
		base.ClearListeners();

		// Every handler this module attaches is removed here, so no encounter event or later
		// message reaches it after the first encounter is resolved.
		Singleton<TutorialManager>.Instance.EncounterStarting -= Instance_EncounterStarting;
		Singleton<TutorialManager>.Instance.EncounterSkipped -= Instance_EncounterSkipped;
		Singleton<TutorialManager>.Instance.EncounterPlayed -= Instance_EncounterPlayed;
		Singleton<SpeechManager>.Instance.MessageShown -= Instance_MessageShown;
	}

	protected override void SetupListeners()
	{
		base.SetupListeners();

		Singleton<TutorialManager>.Instance.EncounterStarting += Instance_EncounterStarting;
		Singleton<TutorialManager>.Instance.EncounterSkipped += Instance_EncounterSkipped;
		Singleton<TutorialManager>.Instance.EncounterPlayed += Instance_EncounterPlayed;
	}

	private void Instance_EncounterPlayed(EncounterCard encounter)
	{
		// Listeners are cleared before Continue(true), so the MessageShown raised for any
		// following message is not handled here; removing a handler that is already gone is a
		// no-op for a C# event.
		ClearListeners();
		Singleton<SpeechManager>.Instance.Continue(true);
	}

	private void Instance_EncounterSkipped(EncounterCard encounter)
	{
		ClearListeners();
		Singleton<SpeechManager>.Instance.Continue(true);
	}

	private void Instance_EncounterStarting(EncounterCard encounter)
	{
		// Non-monster encounters are ignored and the handler stays subscribed, waiting for the
		// first monster encounter.
		if (!(encounter is MonsterEncounter))
		{
			return;
		}

		// Looked up once by name, so the same object is both featured and highlighted in the last
		// two messages.
		GameObject monsterEncounter = GameObject.Find(MonsterEncounter.GAMEOBJECT_NAME);

		Timeline.Instance.QueueAction(new ShowSpeechTask(Strings.TUTORIAL_FIRST_ENCOUNTER_TITLE_NOSUB,
					                                                  Strings.TUTORIAL_FIRST_ENCOUNTER_TEXT_NOSUB0,
                                                      null,
                                                      null,
                                                      "bouncingArrow")
                   .AddMessage(Strings.TUTORIAL_FIRST_ENCOUNTER_TITLE_NOSUB,
                               Strings.TUTORIAL_FIRST_ENCOUNTER_TEXT_NOSUB1,
                               null,
                               null,
                               true,
                               "bouncingArrow")
                   .AddMessage(Strings.TUTORIAL_FIRST_ENCOUNTER_TITLE_NOSUB,
                               Strings.TUTORIAL_FIRST_ENCOUNTER_TEXT_NOSUB2,
                               null,
                               null,
                               true,
                               "bouncingArrow")
                   .AddMessage(Strings.TUTORIAL_FIRST_ENCOUNTER_TITLE_NOSUB,
                               Strings.TUTORIAL_FIRST_ENCOUNTER_TEXT_NOSUB3,
                               monsterEncounter,
                               null,
                               true,
                               "bouncingArrow")
                   .AddMessage(Strings.TUTORIAL_FIRST_ENCOUNTER_TITLE_NOSUB,
                               Strings.TUTORIAL_FIRST_ENCOUNTER_TEXT_NOSUB4,
                               monsterEncounter,
                               monsterEncounter,
                               false,
                               "swipeArrow"));

		Singleton<SpeechManager>.Instance.MessageShown += Instance_MessageShown;
		_isCompleted = true;

		Singleton<TutorialManager>.Instance.NotifyModuleCompleted(this);
		Singleton<TutorialManager>.Instance.EncounterStarting -= Instance_EncounterStarting;
	}

	private void Instance_MessageShown(SpeechMessage message)
	{
		// Find returns null when no object has that name, and the null-conditional operator then
		// leaves view null instead of throwing.
		GameObject monsterEncounter = GameObject.Find(MonsterEncounter.GAMEOBJECT_NAME);
		ChoiceView view = monsterEncounter?.GetComponent<ChoiceView>();

    // A null message or a missing ChoiceView is reported to Crashlytics as a custom exception, and
    // the handler returns without touching the card.
    if (message == null)
    {
      Fabric.Crashlytics.Crashlytics.RecordCustomException("prevented crash in firstEncounter (null message)",
                                                           "null message in first encounter",
                                                           "no stack");
      return;
    }

		if (view == null)
		{
      Fabric.Crashlytics.Crashlytics.RecordCustomException("prevented crash in firstEncounterTutorial (null view)",
                                                           "prevented crash in first Encounter (null view) " + message.Title,
                                                           message.Title);
      return;
		}

		// Disable view
		view.IsDisabled = true;
		// Left swipe stays blocked for every message, so when the final message re-enables the
		// card, left swipe is still off.
		view.IsLeftSwipeDisabled = true;

		if (message.Info.Equals(Strings.TUTORIAL_FIRST_ENCOUNTER_TEXT_NOSUB2))
		{
			view.IsDisabled = true;
		}
		else if (message.Info.Equals(Strings.TUTORIAL_FIRST_ENCOUNTER_TEXT_NOSUB4))
		{
			// On the final message the continue control is locked and the card re-enabled, leaving
			// the card itself as the way forward.
			Singleton<SpeechManager>.Instance.DisableContinue(true);
			view.IsDisabled = false;
		}
	}
}
