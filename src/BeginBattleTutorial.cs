/*
 * Queues a three-message speech when the first battle starts, pointing at the hero, then at the
 * current monster, then explaining card draws. The module marks itself complete in the same step.
 * It runs once, because the handler unsubscribes from BattleStarted after notifying the manager.
 */
using UnityEngine;

public class BeginBattleTutorial : TutorialModule
{
  protected override void SetupListeners()
  {
    Singleton<TutorialManager>.Instance.BattleStarted += Instance_BattleStarted;
  }

  private void Instance_BattleStarted()
  {
    Timeline.Instance.QueueAction(new ShowSpeechTask("Fighting Monstersx",
                                                     "This is your hero.",
                                                     Singleton<Session>.Instance.Hero.View.gameObject,
                                                     null,
                                                     "bouncingArrow")
                   .AddMessage("Fighting Monstersx",
                               "... and this is your opponent.",
                               BattleApp.Instance.CurrentMonster.View.gameObject,
                               null,
                               true,
                               "bouncingArrow")
                    .AddMessage("Fighting Monstersx",
                                "Each turn, you'll draw cards from your ability deck.",
                                null,
                                null,
                                true,
                                "bouncingArrow"));

    // Completion is recorded as soon as the speech is queued, not when the player finishes reading
    // it.
    _isCompleted = true;
    Singleton<TutorialManager>.Instance.NotifyModuleCompleted(this);

    Singleton<TutorialManager>.Instance.BattleStarted -= Instance_BattleStarted;
  }
}
