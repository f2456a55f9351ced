/*
 * Waits 0.75 s, then draws the next encounter card from the session deck and begins it. After
 * another 0.2 s it tells the tutorial manager which encounter started, then completes.
 */
using System.Collections;
using UnityEngine;
public class BeginNextEncounterTask : Task
{
	public BeginNextEncounterTask () {}

	public override void Play()
	{
		BattleApp.Instance.StartCoroutine(StartBeginEncounter());
	}

	IEnumerator StartBeginEncounter()
	{
		yield return new WaitForSeconds(.75f);

        EncounterCard encounter = Singleton<Session>.Instance.Encounters.DrawCard();

		encounter.Begin();
        

        yield return new WaitForSeconds(0.2f);
        Singleton<TutorialManager>.Instance.NotifyEncounterStarting(encounter);

        NotifyCompletion();
    }
}
