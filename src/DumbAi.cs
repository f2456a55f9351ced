/*
 * Decides whether an enemy unit plays or skips its current card. HandleCurrentCard starts a
 * coroutine on BattleApp that waits one second, scaled by the timeline's animation multiplier, and
 * then checks the card. DecideIfShouldPlay signals a refusal by throwing. Any exception in the try
 * block turns into a skip, with the card view shown swiped the other way.
 */
using System;
using System.Collections;

using UnityEngine;

public class DumbAi
{
	public Unit AttachedUnit;
	
	public void Attach( Unit unit )
	{
		// The link runs both ways: the unit points to this AI and the AI to the unit.
		unit.Ai = this;
		AttachedUnit = unit;
	}

	public void OnStartTurn()
	{
	}

	public void HandleCurrentCard()
	{
		BattleApp.Instance.StartCoroutine( StartHandleCurrentCard() );
	}

	IEnumerator StartHandleCurrentCard()
	{
		yield return new WaitForSeconds( 1.0f * Timeline.Instance.AnimationMultiplier );

		// A dead unit, or a card that cannot be played, leads to neither a play nor a skip being
		// queued.
		if( AttachedUnit.Hp.Current == 0 )
		{
			yield break;
		}

		if( !AttachedUnit.CurrentCard.Effect.IsPlayable )
		{
			yield break;
		}

		try
		{
			DecideIfShouldPlay();
			
			AttachedUnit.CurrentCard.View.gameObject.GetComponent<ChoiceView>().ShowMockSwipePosition( 1 );
			Actions.PlayCard();
		}
		catch( Exception e )
		{
			MonoBehaviour.print( "AI decided not to play card" + e.Message );
			AttachedUnit.CurrentCard.View.gameObject.GetComponent<ChoiceView>().ShowMockSwipePosition( -1 );
			Actions.SkipCard();
		}
	}

	void DecideIfShouldPlay()
	{
		Debug.Log( "Deciding if I should play a card" );
		Debug.Log( "Attached unit is " + AttachedUnit );
		Debug.Log( "Card is " + AttachedUnit.CurrentCard );
		AbilityData card = AttachedUnit.CurrentCard;
		Debug.Log( "That card is " + card.Title );

		// The stamina shortfall only blocks the card when it is paid in stamina.
		if ( AttachedUnit.Stamina.Current < card.Cost && card.CostType == CostType.Stamina )
		{
			throw new Exception( "Not enough stamina!" );
		}

		if( AttachedUnit.Stamina.Current < card.AiRecommendedStamina )
		{
			throw new Exception( "Less than recommended stamina" );
		}

		if( ( card is Spell ) && ( card as Spell ).Charges.Current == 0 )
		{
			throw new Exception( "Not playing this card because it doesn't have any charges" );
		}

		// The count comes from the session's current recap, so it reflects every card played so
		// far, not only this unit's.
		if( Session.Instance.CurrentRecap.Played.Count < card.AiRecommendedCardsPlayed )
		{
			throw new Exception( "Not enough cards played" );
		}

		if( card.AiRecommendedFirstCardOnly && Session.Instance.CurrentRecap.Played.Count != 0 )
		{
			throw new Exception( "Not playing card because it's not the first card played" );
		}

		// Cards that recharge spells, or restore health, are held back when there would be nothing
		// for them to do.
		if( card.AiRechargesSpells && AttachedUnit.SpellsThatNeedRecharge.Count == 0 )
		{
			throw new Exception( "Not playing card because I don't have any cards to recharge" );
		}
		
		if( card.AiRestoresHealth && AttachedUnit.Hp.IsMax )
		{
			throw new Exception( "Not playing card because I already have full health" );
		}
	}
}
