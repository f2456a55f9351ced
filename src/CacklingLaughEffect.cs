/*
 * Adds four curse cards to the hero's deck, then shuffles the deck so they land in random
 * positions.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CacklingLaughEffect : BaseEffect
{
	public CacklingLaughEffect()
	{
	}

	public override void Apply()
	{
		for(int i=0; i < 4; i++)
        {
			Session.Instance.Hero.Deck.AddCard(
				AbilityFactory.Curse()
			);
        }

		Session.Instance.Hero.Deck.Shuffle();
	}
}
