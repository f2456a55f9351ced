using System.Collections;
using UnityEngine;

/// <summary>
/// After a boss falls, shows the run's to-do list with the floors completed so far ticked, then
/// slides it away.
/// </summary>
public class ShowTodoTask : Task
{
	public ShowTodoTask() { }

	public override void Play()
	{
		BattleApp.Instance.StartCoroutine(StartPlay());
	}

	IEnumerator StartPlay()
	{
		TodoView todo = TodoView.Show(new TodoView.TodoProps { LevelCompleted = Singleton<Session>.Instance.CurrentFloor });

		yield return new WaitForSeconds(2.5f);

		todo.Dismiss();

		yield return new WaitForSeconds(0.5f);

		NotifyCompletion();
	}
}
