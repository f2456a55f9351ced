/*
 * Shows the ability as a raised card over the current target's view for one second. It then slides
 * the card 400 units sideways, fades and destroys it, and adds the ability to the owner's discard
 * pile.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class DiscardCardDueToAbilityTask : Task
{
	private Unit _owner;
	private AbilityData _abilityData;

	public DiscardCardDueToAbilityTask (Unit owner, AbilityData abilityData)
	{
		_owner = owner;
		_abilityData = abilityData;
	}

	public override void Play()
	{
		BattleApp.Instance.StartCoroutine(StartPlay());
	}

	IEnumerator StartPlay()
	{
		AbilityCard abilityView = null;

		abilityView = Ui.ShowAbilityView(_abilityData);

		abilityView.gameObject.transform.position = BattleApp.Instance.CurrentTarget.View.gameObject.transform.position;
		Ui.MoveToLayerClose(abilityView.gameObject, 0);
		abilityView.Raise ();

		yield return new WaitForSeconds(1);

		// Slides left (-400) when the current target is the session's hero, and right (+400) for
		// any other target.
		int moveX = -400;
		if (BattleApp.Instance.CurrentTarget != Singleton<Session>.Instance.Hero)
		{
			moveX = 400;
		}

		abilityView.gameObject.transform.DOBlendableLocalMoveBy(new Vector3(moveX, 0, 0), 0.2f);


		abilityView.gameObject.GetComponent<CanvasGroup>().DOFade(0, 0.2f).OnComplete(() =>
		{
			MonoBehaviour.Destroy(abilityView.gameObject);
		});

		// The ability is discarded and the task completes right away, while the 0.2 s fade is
		// still running.
		_owner.Discard.AddCard(_abilityData);



		NotifyCompletion();
	}
}
