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
		for (int i = 0; i < _numberOfSkeletons[Ability.Level]; i++)
		{
			CoroutineHandler.Instance.StartCoroutine(AddSkeletonWithDelay(0.2f * i, Ability.Level));
		}
	}

	private IEnumerator AddSkeletonWithDelay(float delay, int level)
	{
		yield return new WaitForSeconds(delay);

		AbilityData skeleton = AbilityFactory.AbilityWithName("Skeleton");
		skeleton.Level = level;

		BattleApp.Instance.CurrentTarget.Deck.InsertCard(0, skeleton);
		BattleApp.Instance.CurrentTarget.Deck.Shuffle();

		MinionOverlayView.Instance.Sync();

		Timeline.Instance.QueueAction(new AddSingleCardIntoDeckTask(
			BattleApp.Instance.CurrentCardAnchor.gameObject,
			BattleApp.Instance.CurrentTarget.View.gameObject, skeleton).SetChannel(Guid.NewGuid().ToString()));
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_SUMMON_SKELETON_DESCRIPTION, _numberOfSkeletons[level]);
	}
}
