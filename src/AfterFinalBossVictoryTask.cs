using UnityEngine;

/// <summary>
/// Saving runs before the session is erased. The score is reported once, by the victory screen
/// (BaseGameOverScreen.Start), after the kill has counted and paid.
/// </summary>
public class AfterFinalBossVictoryTask : Task {

	public AfterFinalBossVictoryTask () {}

	public override void Play()
	{
		Singleton<PersistentData>.Instance.Save();
		Singleton<Session>.Instance.Erase();
		var speech = new SpeechMessage("lich", Strings.LICH_DYING_MESSAGE)
			.SetCharacterSprite(BattleApp.Instance.CurrentMonster.SpriteName);
		// The speech is queued after this task, so it plays once this task has completed.
		Timeline.Instance.QueueAction(new ShowSpeechTask(speech));
		NotifyCompletion();
	}
}
