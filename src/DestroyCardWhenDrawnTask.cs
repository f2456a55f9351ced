/*
 * One second after Play, finishes the current player's current card. It records the card in the
 * recap and puts it in the discard pile unless it is destroyed on use. It then fades and destroys
 * the card's view, dismisses tooltips and calls AfterPlayCard before completing.
 */
using DG.Tweening;
using FMODUnity;
using System.Collections;
using UnityEngine;

public class DestroyCardWhenDrawnTask : Task
{
	public DestroyCardWhenDrawnTask() { }

	public override void Play()
	{
		CoroutineHandler.Instance.StartCoroutine(StartPlay());
	}

	IEnumerator StartPlay()
	{
		
		yield return new WaitForSeconds(1f);

		RuntimeManager.PlayOneShot(Sounds.CARD_PLAY);

		AbilityData card = BattleApp.Instance.CurrentPlayer.CurrentCard;

		Session.Instance.CurrentRecap.PlayedCard(card);

		if(!card.IsDestroyedOnUse)
		{
			BattleApp.Instance.CurrentPlayer.Discard.AddCard(card);
		}
		 
		card.View.gameObject.GetComponent<CanvasGroup>().DOFade(0, 0.5f * Timeline.Instance.AnimationMultiplier).OnComplete(() =>
		{
			MonoBehaviour.Destroy(card.View.gameObject);
			Finish();
		});
	}

	void Finish()
	{
		TooltipManager.Instance.Dismiss();
		BattleApp.Instance.AfterPlayCard();

		NotifyCompletion();
	}
}
