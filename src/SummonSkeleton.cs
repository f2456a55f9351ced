using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Puts Skeleton minions of this card's level into the target's deck, like ArmyOfTheDead.
/// </summary>
[Serializable]
public class SummonSkeleton : BaseEffect
{
	private int[] _numberOfSkeletons = { 1, 2, 2 };

	public override void Apply()
	{
		Summon("Skeleton", _numberOfSkeletons[Ability.Level], Ability.Level);
	}

	/// <summary>
	/// Puts count minions of the given level into the target's deck, 0.2 s apart; SummonGolem and
	/// SummonWraith summon through it too.
	/// </summary>
	public static void Summon(string minion, int count, int level)
	{
		for (int i = 0; i < count; i++)
		{
			CoroutineHandler.Instance.StartCoroutine(AddMinionWithDelay(0.2f * i, minion, level));
		}
	}

	static IEnumerator AddMinionWithDelay(float delay, string minion, int level)
	{
		yield return new WaitForSeconds(delay);

		AbilityData card = AbilityFactory.AbilityWithName(minion);
		card.Level = level;

		BattleApp.Instance.CurrentTarget.Deck.InsertCard(0, card);
		BattleApp.Instance.CurrentTarget.Deck.Shuffle();

		MinionOverlayView.Instance.Sync();

		Timeline.Instance.QueueAction(new AddSingleCardIntoDeckTask(
			BattleApp.Instance.CurrentCardAnchor.gameObject,
			BattleApp.Instance.CurrentTarget.View.gameObject, card).SetChannel(Guid.NewGuid().ToString()));
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_SUMMON_SKELETON_DESCRIPTION, _numberOfSkeletons[level]);
	}
}
