/*
 * Puts a new BurningBlood card into the current target's discard pile at once. It then queues the
 * animation that moves the card from this card's view to the target's view.
 */
using System;
using UnityEngine;

[Serializable]
public class GiftOfTheDesertEffect : BaseEffect
{
	public GiftOfTheDesertEffect()
	{
	}

	public override void Apply()
	{
		var card = AbilityFactory.BurningBlood();

		BattleApp.Instance.CurrentTarget.Discard.AddCard(card);

        Timeline.Instance.QueueAction(new AddSingleCardIntoDeckTask(Ability.View.gameObject, BattleApp.Instance.CurrentTarget.View.gameObject, card));
    }

	public override string DescriptionForLevel(int level)
	{
		return Strings.CARD_GIFT_OF_THE_DESERT_DESCRIPTION;
	}
}
