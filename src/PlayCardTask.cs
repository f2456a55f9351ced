using System.Collections;
using FMODUnity;
using UnityEngine;

/// <summary>
/// Plays the current player's card. A card that can't be played (not enough stamina, charges or
/// mana, or its effect forbids it) is refused: it goes back to its place and stays the current
/// card. A played card is recorded, spends its charge, and its view fades before the turn goes on.
/// </summary>
public class PlayCardTask : Task
{
	bool _isAnimated;

	public PlayCardTask(bool isAnimated)
	{
		_isAnimated = isAnimated;
	}

	public override void Play()
	{
		Unit player = BattleApp.Instance.CurrentPlayer;
		AbilityData card = player.CurrentCard;

		// A second swipe can queue a play after the card has already gone.
		if (card == null)
		{
			NotifyCompletion();
			return;
		}

		AbilityCard view = card.View;

		try
		{
			player.PlayCard();
		}
		catch (NotEnoughStaminaException)
		{
			Refuse(card, null);
			return;
		}
		catch (NotEnoughChargesException)
		{
			Refuse(card, null);
			return;
		}
		catch (NotEnoughManaException)
		{
			Refuse(card, null);
			return;
		}
		catch (CardCantBePlayedException)
		{
			Refuse(card, card.Effect.CantPlayReason);
			return;
		}

		RuntimeManager.PlayOneShot(Sounds.CARD_PLAY);
		if (!string.IsNullOrEmpty(card.PlaySound1))
		{
			RuntimeManager.PlayOneShot(card.PlaySound1);
		}
		if (!string.IsNullOrEmpty(card.PlaySound2))
		{
			RuntimeManager.PlayOneShot(card.PlaySound2);
		}

		card.NotifyPlayed();
		Singleton<Session>.Instance.CurrentRecap.PlayedCard(card);

		BattleApp.Instance.StartCoroutine(StartFinish(this, view, _isAnimated));
	}

	void Refuse(AbilityData card, string reason)
	{
		RuntimeManager.PlayOneShot(Sounds.ERROR);
		if (!string.IsNullOrEmpty(reason))
		{
			Ui.ShowSct(card.View.gameObject, Colors.REJECT, reason);
		}
		card.View.GetComponent<ChoiceView>().Reset();

		NotifyCompletion();
	}

	/// <summary>
	/// Ends a played or skipped card's task (SkipCardTask uses it too).
	/// </summary>
	public static IEnumerator StartFinish(Task task, AbilityCard view, bool isAnimated)
	{
		// Finish stops further swipes, then fades the card and destroys it.
		if (view != null)
		{
			view.GetComponent<ChoiceView>().Finish();
		}

		if (isAnimated)
		{
			yield return new WaitForSeconds(0.5f * Timeline.Instance.AnimationMultiplier);
		}

		Singleton<TooltipManager>.Instance.Dismiss();
		// The card's damage waits on the timeline behind this task; the turn goes on once it has
		// resolved, so AfterPlayCard sees a death it caused.
		Timeline.Instance.QueueAction(new Task().SetAction(after => { BattleApp.Instance.AfterPlayCard(); after.NotifyCompletion(); }));

		task.NotifyCompletion();
	}
}
