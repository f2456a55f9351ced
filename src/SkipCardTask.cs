using FMODUnity;

/// <summary>
/// Skips the current player's card: it goes to the discard pile and the player rests, regaining
/// stamina. Both sides' effects hear of the discard, and the view fades before the turn goes on.
/// </summary>
public class SkipCardTask : Task
{
	bool _isAnimated;

	public SkipCardTask(bool isAnimated)
	{
		_isAnimated = isAnimated;
	}

	public override void Play()
	{
		Unit player = BattleApp.Instance.CurrentPlayer;
		AbilityData card = player.CurrentCard;

		// A second swipe can queue a skip after the card has already gone.
		if (card == null)
		{
			NotifyCompletion();
			return;
		}

		AbilityCard view = card.View;

		player.SkipCard();
		RuntimeManager.PlayOneShot(Sounds.SKIP_CARD);
		Actions.UpdateStamina(player, player.StaminaRestoredWhenResting);

		foreach (BaseEffect effect in player.EffectsRef)
		{
			effect.AfterCardDiscarded(card);
		}

		foreach (BaseEffect effect in BattleApp.Instance.CurrentTarget.EffectsRef)
		{
			effect.AfterCardDiscarded(card);
		}

		Singleton<Session>.Instance.CurrentRecap.SkipCard(card);

		BattleApp.Instance.StartCoroutine(PlayCardTask.StartFinish(this, view, _isAnimated));
	}
}
