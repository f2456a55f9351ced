/*
 * Walks the player through choosing a biome: when biome selection starts, it queues four messages.
 * The last one points at the compass's parent object with a swipe arrow and cannot be tapped away.
 * A compass selection forces that last message to continue. The module is marked complete when the
 * speech is queued. Later, the base class's Completed handler calls ClearListeners to detach the
 * remaining handlers.
 */
using UnityEngine;

public class BiomeSelectionTutorial : TutorialModule
{
  protected override void SetupListeners()
  {
    // The base call subscribes OnDialogFinished, which is what eventually runs ClearListeners
    // below.
    base.SetupListeners();
    Singleton<TutorialManager>.Instance.BiomeSelectionStarted += Instance_BiomeSelectionStarted;
  }

  protected override void ClearListeners()
  {
    base.ClearListeners();
    Singleton<TutorialManager>.Instance.BiomeSelectionStarted -= Instance_BiomeSelectionStarted;
    Singleton<SpeechManager>.Instance.MessageShown -= Instance_MessageShown;
    Singleton<TutorialManager>.Instance.CompassSelectionMade -= Instance_CompassSelectionMade;
  }

  private void Instance_BiomeSelectionStarted()
  {
    Timeline.Instance.QueueAction(new ShowSpeechTask(Strings.TUTORIAL_SELECT_BIOME_TITLE_NOSUB,
                                                     Strings.TUTORIAL_SELECT_BIOME_TEXT_NOSUB0,
                                                     null,
                                                     null,
                                                     "bouncingArrow")
                   .AddMessage(Strings.TUTORIAL_SELECT_BIOME_TITLE_NOSUB,
                               Strings.TUTORIAL_SELECT_BIOME_TEXT_NOSUB1,
                               null,
                               null,
                               true,
                               "bouncingArrow")
                   .AddMessage(Strings.TUTORIAL_SELECT_BIOME_TITLE_NOSUB,
                               Strings.TUTORIAL_SELECT_BIOME_TEXT_NOSUB2,
                               null,
                               null,
                               true,
                               "bouncingArrow")
                   .AddMessage(Strings.TUTORIAL_SELECT_BIOME_TITLE_NOSUB,
                               Strings.TUTORIAL_SELECT_BIOME_TEXT_NOSUB3,
                               GameObject.Find(Compass.GAMEOBJECT_NAME).transform.parent.gameObject,
                               GameObject.Find(Compass.GAMEOBJECT_NAME).transform.parent.gameObject,
                               false,
                               "swipeArrow"));

    // Subscribed here rather than in SetupListeners, so these handlers react only after this
    // tutorial's speech has been queued.
    Singleton<SpeechManager>.Instance.MessageShown += Instance_MessageShown;
    Singleton<TutorialManager>.Instance.CompassSelectionMade += Instance_CompassSelectionMade;

    _isCompleted = true;
    Singleton<TutorialManager>.Instance.NotifyModuleCompleted(this);

    // Only the trigger is removed. The compass and MessageShown handlers stay attached so the
    // final message can still be dismissed; ClearListeners removes them once the speech is done.
    Singleton<TutorialManager>.Instance.BiomeSelectionStarted -= Instance_BiomeSelectionStarted;
  }

  private void Instance_CompassSelectionMade()
  {
    // Passing true forces the advance even though the final message was created with continueOnTap
    // false.
    Singleton<SpeechManager>.Instance.Continue(true);
  }

  private void Instance_MessageShown(SpeechMessage message)
  {
    // Messages are matched by their text, so only the final, compass-pointing message locks the
    // continue control and the player must use the compass instead of tapping.
    if (message.Info.Equals(Strings.TUTORIAL_SELECT_BIOME_TEXT_NOSUB3))
    {
      Singleton<SpeechManager>.Instance.DisableContinue(true);
    }
  }
}
