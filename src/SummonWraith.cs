using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Puts Wraith minions of this card's level into the target's deck, like ArmyOfTheDead.
/// </summary>
[Serializable]
public class SummonWraith : BaseEffect
{
	private int[] _numberOfWraiths = { 1, 2, 2 };

	public override void Apply()
	{
		for (int i = 0; i < _numberOfWraiths[Ability.Level]; i++)
		{
			CoroutineHandler.Instance.StartCoroutine(AddWraithWithDelay(0.2f * i, Ability.Level));
		}
	}

	private IEnumerator AddWraithWithDelay(float delay, int level)
	{
		yield return new WaitForSeconds(delay);

		AbilityData wraith = AbilityFactory.AbilityWithName("Wraith");
		wraith.Level = level;

		BattleApp.Instance.CurrentTarget.Deck.InsertCard(0, wraith);
		BattleApp.Instance.CurrentTarget.Deck.Shuffle();

		MinionOverlayView.Instance.Sync();

		Timeline.Instance.QueueAction(new AddSingleCardIntoDeckTask(
			BattleApp.Instance.CurrentCardAnchor.gameObject,
			BattleApp.Instance.CurrentTarget.View.gameObject, wraith).SetChannel(Guid.NewGuid().ToString()));
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_SUMMON_WRAITH_DESCRIPTION, _numberOfWraiths[level]);
	}
}
