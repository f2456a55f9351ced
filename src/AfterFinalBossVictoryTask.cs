using UnityEngine;

/// <summary>
/// Score reporting and saving run before the session is erased, so they still see this run's data.
/// </summary>
public class AfterFinalBossVictoryTask : Task {

	public AfterFinalBossVictoryTask () {}

	public override void Play()
	{
		ScoreReporter.ReportScore();
		Singleton<PersistentData>.Instance.Save();
		Singleton<Session>.Instance.Erase();
		var speech = new SpeechMessage("lich", Strings.LICH_DYING_MESSAGE)
			.SetCharacterSprite(BattleApp.Instance.CurrentMonster.SpriteName);
		// The speech is queued after this task, so it plays once this task has completed.
		Timeline.Instance.QueueAction(new ShowSpeechTask(speech));
		NotifyCompletion();
	}
}
