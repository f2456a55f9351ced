/*
 * Manages the turn recap dialog through timeline tasks. Show queues creation of the dialog in the
 * modal layer when none exists. Continue ends it in one of three ways: the defeat screen when hero
 * HP is zero, a queued victory task when the final-boss count is positive, or otherwise dismissal
 * followed by the move to the next turn.
 */
using System;
using DG.Tweening;
using DG.Tweening.Core.Enums;
using UnityEngine;
using UnityEngine.UI;

public class NextTurnManager : Singleton<NextTurnManager>
{
    private TurnRecapDialog _turnRecapDialog;
    /// <summary>
    /// Set by Continue and Dismiss and cleared only when Show's task creates a dialog, so repeat
    /// Continue calls return early until then.
    /// </summary>
    private bool _isDismissing = false;
    public bool HasShownRecapThisTurn = false;

    public void Show()
    {
        if (_turnRecapDialog == null)
        {
            Action<Task> initTask =delegate (Task task)
            {
                _isDismissing = false;
                _turnRecapDialog = Prefab<TurnRecapDialog>.CreatePrefab(Sprites.PREFAB_UI_PATH);
                Ui.MoveToModal(_turnRecapDialog.gameObject);
                task.NotifyCompletion();
            };

            Timeline.Instance.QueueAction(new Task() { Action =  initTask});
        }
    }

    public void Continue()
    {
        if (_isDismissing) return;

        _isDismissing = true;


        // Defeat and victory destroy the dialog at once instead of waiting on the timeline.
        if (Singleton<Session>.Instance.Hero.Hp.Current == 0)
        {
            DefeatScreen.Show();
            Singleton<NextTurnManager>.Instance.Dismiss();
            return;
        }

        if(Singleton<Session>.Instance.FinalBossDefeated > 0)
        {
            Timeline.Instance.QueueAction(new ShowVictoryTask());
            Singleton<NextTurnManager>.Instance.Dismiss();
            return;
        }

        // Dismissal and the next-turn move run together as one task, after whatever is already
        // queued.
        Task task = new Task();
        task.Action = delegate (Task _task)
        {
            Dismiss();
            BattleApp.Instance.PlayInitiatedMoveToNextTurn();
            _task.NotifyCompletion();
        };

        Timeline.Instance.QueueAction(task);

    }

    private void Dismiss()
    {
        _isDismissing = true;
        GameObject.Destroy(_turnRecapDialog.gameObject);
        _turnRecapDialog = null;
    }
}
