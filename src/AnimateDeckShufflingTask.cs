/*
 * Moves each card in the source list into the destination deck, one card per step. For each card,
 * a card-back sprite appears above the discard anchor, flies to the encounter deck's top card and
 * is destroyed on arrival. Each step is paced at 0.1 s scaled by AnimationMultiplier, and
 * completion follows the last card. An empty list completes at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class AnimateDeckShufflingTask<T> : Task
{
	List<T> _source;
	Deck<T> _destination;

	public AnimateDeckShufflingTask(List<T> source, Deck<T> destination)
	{
		_source = source;
		_destination = destination;
	}

	IEnumerator StartAddCardsSlowly()
	{
		foreach(T card in _source)
		{
			_destination.AddCard(card);

			GameObject cardBack = Prefab<GameObject>.Create(Sprites.CARD_BACK_PREFAB);
			cardBack.gameObject.MoveAbovePosition(BattleApp.Instance.DiscardAnchor);
			Ui.MoveToLayerClose(cardBack.gameObject, 0);
			Vector3 target = BattleApp.Instance.CurrentEncounterDeck.TopCard.gameObject.transform.position;
			cardBack.gameObject.transform.DOLocalMove(new Vector3(target.x, target.y, 0), 0.1f)
				.OnComplete(() =>
				{
					MonoBehaviour.Destroy(cardBack.gameObject);
				});

			yield return new WaitForSeconds(0.1f * Timeline.Instance.AnimationMultiplier);
		}

		NotifyCompletion();
	}

	public override void Play()
	{
		BattleApp.Instance.StartCoroutine(StartAddCardsSlowly());
	}
}
