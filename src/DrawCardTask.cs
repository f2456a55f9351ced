using System.Collections;
using DG.Tweening;
using FMODUnity;
using UnityEngine;

/// <summary>
/// Draws the unit's next card: an empty deck first takes the discard pile back, shuffled. The card
/// becomes current, costs its draw time, flies face down from the deck to the current card anchor
/// and flips. Once it is face up its draw effects run, the opponent and the tutorial hear of it,
/// and the unit (the AI) may act on it.
/// </summary>
public class DrawCardTask : Task
{
	Unit _unit;

	public DrawCardTask(Unit unit)
	{
		_unit = unit;
	}

	public override void Play()
	{
		if (_unit.Deck.Cards.Count == 0)
		{
			_unit.Deck.AddCards(_unit.Discard.Cards);
			_unit.Discard.Empty();
			_unit.Deck.Shuffle();
			RuntimeManager.PlayOneShot(Sounds.CARD_DECK_RESHUFFLE);
		}

		// With every card banished or destroyed there is nothing to draw, and the turn ends.
		if (_unit.Deck.Cards.Count == 0)
		{
			_unit.OnEndTurn();
			Ui.ShowContinueAndRecapButtons();
			NotifyCompletion();
			return;
		}

		AbilityData card = _unit.Deck.DrawCard();
		_unit.CurrentCard = card;
		BattleApp.Instance.AddTime(-card.TimeUsedWhenDrawn);

		AbilityCard view = Ui.ShowAbilityView(card);
		Ui.MoveToLayerClose(view.gameObject, 0);
		view.gameObject.MoveToPositionXY(BattleApp.Instance.AbilityDeckAnchor);
		view.ShowBack();

		_unit.AttachViewListeners();

		// Only the hero's card answers to swipes; the AI plays its own.
		if (_unit.Ai != null)
		{
			view.GetComponent<ChoiceView>().IsDisabled = true;
		}

		BattleApp.Instance.StartCoroutine(StartDraw(card, view));
	}

	IEnumerator StartDraw(AbilityData card, AbilityCard view)
	{
		float duration = 0.3f * Timeline.Instance.AnimationMultiplier;
		Vector3 anchor = BattleApp.Instance.CurrentCardAnchor.transform.position;
		view.transform.DOMove(new Vector3(anchor.x, anchor.y, view.transform.position.z), duration);

		yield return new WaitForSeconds(duration);

		view.FlippedAnimationCompleted += (CardView flipped) => OnCardFaceUp(card);
		view.Flip();
	}

	void OnCardFaceUp(AbilityData card)
	{
		card.Effect.OnDrawn();

		foreach (BaseEffect effect in _unit.EffectsRef)
		{
			effect.OnCardDrawn(card);
		}

		BattleApp.Instance.CurrentTarget.NotifyOpponentDrewCard(card);
		Singleton<TutorialManager>.Instance.NotifyAbilityCardDrawn(card);
		_unit.OnCardDrawnAnimationCompleted();

		NotifyCompletion();
	}
}
