using System;
using UnityEngine;

/// <summary>
/// Heavy blunt hit that knocks cards off the top of the target's deck, like Kick.
/// </summary>
[Serializable]
public class SkullBash : BaseEffect
{
	private int[] _damage = { 7, 10, 13 };
	private int[] _cardsDiscarded = { 1, 1, 2 };

	public override void Apply()
	{
		BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer,
			BattleApp.Instance.CurrentTarget, DamageType.Physical);

		// Stops early when the deck runs out; each card goes to the discard through the task.
		for (int i = 0; i < _cardsDiscarded[Ability.Level] && BattleApp.Instance.CurrentTarget.Deck.Cards.Count > 0; i++)
		{
			var card = BattleApp.Instance.CurrentTarget.Deck.Cards[0];
			BattleApp.Instance.CurrentTarget.Deck.RemoveCard(card);
			Timeline.Instance.QueueAction(new DiscardCardDueToAbilityTask(BattleApp.Instance.CurrentTarget, card));
		}
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_SKULL_BASH_DESCRIPTION, _damage[level], _cardsDiscarded[level]);
	}
}
