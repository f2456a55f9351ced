/*
 * Runs once, when the tutorial's battle finishes. It queues the six-message closing speech and
 * marks the module complete. It then ends the tutorial by setting the persistent finished flag and
 * disabling it for the session. It also reports the tutorial achievement through the current
 * social service and saves persistent data, so the finished flag survives a restart.
 */
using UnityEngine;

public class FinishBattleTutorial : TutorialModule
{
  protected override void SetupListeners()
  {
    Singleton<TutorialManager>.Instance.BattleFinished += Instance_BattleFinished;
  }

  private void Instance_BattleFinished()
  {
    Timeline.Instance.QueueAction(new ShowSpeechTask(Strings.TUTORIAL_FINAL_TITLE_NOSUB,
                                                     Strings.TUTORIAL_FINAL_TEXT_NOSUB0,
                                                     null,
                                                     null,
                                                     "bouncingArrow")
                   .AddMessage(Strings.TUTORIAL_FINAL_TITLE_NOSUB,
                               Strings.TUTORIAL_FINAL_TEXT_NOSUB1,
                               null,
                               null,
                               true,
                               "bouncingArrow")
                   .AddMessage(Strings.TUTORIAL_FINAL_TITLE_NOSUB,
                               Strings.TUTORIAL_FINAL_TEXT_NOSUB2,
                               null,
                               null,
                               true,
                               "bouncingArrow")
                   .AddMessage(Strings.TUTORIAL_FINAL_TITLE_NOSUB,
                               Strings.TUTORIAL_FINAL_TEXT_NOSUB3,
                               null,
                               null,
                               true,
                               "bouncingArrow")
                   .AddMessage(Strings.TUTORIAL_FINAL_TITLE_NOSUB,
                               Strings.TUTORIAL_FINAL_TEXT_NOSUB4,
                               null,
                               null,
                               true,
                               "bouncingArrow")
                   .AddMessage(Strings.TUTORIAL_FINAL_TITLE_NOSUB,
                               Strings.TUTORIAL_FINAL_TEXT_NOSUB5,
                               null,
                               null,
                               true,
                               "bouncingArrow"));

    _isCompleted = true;
    // NotifyModuleCompleted saves only if this module's id is new to CompletedTutorials; the Save
    // at the end runs either way and covers the IsTutorialFinished flag set after this call.
    Singleton<TutorialManager>.Instance.NotifyModuleCompleted(this);

    Singleton<TutorialManager>.Instance.BattleFinished -= Instance_BattleFinished;
    Singleton<PersistentData>.Instance.IsTutorialFinished = true;
    Singleton<Session>.Instance.IsTutorialEnabled = false;

    // The achievement id is looked up in the current social configuration by the
    // ACHIEVEMENT_COMPLETE_TUTORIAL key, so the id comes from whichever configuration is current.
    Singleton<SocialManager>.Instance.CurrentSocial.NotifyAchievementCompleted(
      Singleton<SocialManager>.Instance.CurrentConfig.GetAchievementId(Config.ACHIEVEMENT_COMPLETE_TUTORIAL));

    Singleton<PersistentData>.Instance.Save();
  }
}
