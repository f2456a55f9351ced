using System.Collections;
using UnityEngine;

/// <summary>
/// The hero has died: a sad bubble over the hero, then the defeat screen.
/// </summary>
public class ShowDefeatTask : Task
{
	public ShowDefeatTask() { }

	public override void Play()
	{
		BattleApp.Instance.StartCoroutine(StartPlay());
	}

	IEnumerator StartPlay()
	{
		Singleton<Session>.Instance.Hero.View.ShowSadBubble();

		yield return new WaitForSeconds(2f);

		DefeatScreen.Show();

		NotifyCompletion();
	}
}
