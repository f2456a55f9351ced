/*
 * Static game actions that change unit stats, show floating text, play sounds, spawn coins or
 * queue timeline tasks. Healing passes the amount through each of the target's effects before
 * applying it, and UsePotion builds on Heal with a large fixed amount plus a charge restore for
 * every spell card. Playing, skipping and drawing a card only queue tasks on the Timeline, so
 * their results happen when the timeline runs those tasks.
 */
using UnityEngine;

public class Actions
{
	/// <summary>
	/// Damage is applied before each of the unit's effects is notified.
	/// </summary>
	public static void SelfDamage( Unit self, int amount )
	{
		FMODUnity.RuntimeManager.PlayOneShot( Sounds.COMBAT_SELF_DAMAGE );
		self.TakeDamage( amount, DamageType.Physical );

		foreach( BaseEffect effect in self.EffectsRef )
		{
			effect.OnSelfDamageTaken();
		}
	}

	public static void Heal( Unit target, int amount )
	{
		// A target at zero health is not healed at all, so healing cannot bring a unit back.
		if( target.Hp.Current == 0 )
		{
			return;
		}

		// Each effect receives the amount returned by the previous one, so effect order matters,
		// and the final value is both applied and displayed.
		foreach( BaseEffect effect in target.EffectsRef )
		{
			amount = effect.ModifyHealingReceived( amount );
		}

		target.Heal( amount );

		if( target.View != null )
		{
			// Amounts over 500 show a fixed message at the world origin instead of a number over
			// the unit; UsePotion's 999 ends up here unless an effect lowers it to 500 or less.
			if( amount > 500 )
			{
				Ui.ShowSct( Vector3.zero, Color.white, Strings.FULLY_HEALED );
			}
			else
			{
				Ui.ShowSct( target.View.gameObject, Color.white, "+" + amount + " HP" );
			}
		}
	}

	public static void UpdateStamina( Unit target, int amount )
	{
		target.Stamina.Update( amount );

		if( target.View != null )
		{
			Ui.ShowSct( target.View.gameObject, Color.white, string.Format( Strings.NUM_STAMINA, amount ) );
		}
	}

	public static void SellPotion()
	{
	}

	public static void SpawnCoinsAndUpdateGold( int numCoins, GameObject target )
	{
		for( int i = 0; i < numCoins; ++i )
		{
			Coin coin = Prefab<Coin>.CreatePrefab( target.transform.position, Sprites.PREFAB_UI_PATH );
			coin.ExplodeFromTarget( target );
		}

		// Gold rises by the coin count in a single call, separately from the per-coin animations
		// above.
		BattleApp.Instance.UpdateGold( numCoins );
	}

	public static void UsePotion( int spellChargesToRecover = 1 )
	{
		Heal( Session.Instance.Hero, 999 );

		// Every spell in the hero's cards regains the given number of charges, whether it was
		// spent or not.
		foreach( AbilityData card in Session.Instance.Hero.AllCards )
		{
			if( card is Spell )
			{
				( card as Spell ).Charges.Update( spellChargesToRecover );
			}
		}
	}

	public static void Rest()
	{
		// The cast truncates toward zero: with Max 55 and a ratio of 0.5, 27.5 becomes 27
		// restored.
		int restored = (int)( Session.Instance.Hero.Hp.Max * Stats.PERCENT_HEALTH_FOR_REST );
		Session.Instance.Hero.Hp.Update( restored );
		Ui.ShowInfo( string.Format( Strings.RESTED, restored ) );
		BattleApp.Instance.SyncAll();
	}

	public static void Flee()
	{
		int restored = (int)( Session.Instance.Hero.Hp.Max * Stats.PERCENT_HEALTH_FOR_FLEE );
		Session.Instance.Hero.Hp.Update( restored );
		BattleApp.Instance.SyncAll();
	}

	public static void PlayCard()
	{
		TutorialManager.Instance.NotifyAbilityPlayed( BattleApp.Instance.CurrentPlayer.CurrentCard );
		Timeline.Instance.QueueAction( new PlayCardTask( true ) );
	}

	public static void SkipCard()
	{
		TutorialManager.Instance.NotifyAbilitySkipped( BattleApp.Instance.CurrentPlayer.CurrentCard );
		Timeline.Instance.QueueAction( new SkipCardTask( true ) );
	}

	public static void DrawCardForCurrentPlayer()
	{
		FMODUnity.RuntimeManager.PlayOneShot( Sounds.FLIP_CARD );
		Timeline.Instance.QueueAction( new DrawCardTask( BattleApp.Instance.CurrentPlayer ) );
	}

	void DrawCardAction( Task task )
	{
		BattleApp.Instance.CurrentPlayer.DrawCard();
		// Passing the negated draw time to AddTime charges the drawn card's cost against the
		// clock; the view is then enlarged slightly and the task is told it has completed.
		BattleApp.Instance.AddTime( -BattleApp.Instance.CurrentPlayer.CurrentCard.TimeUsedWhenDrawn );
		BattleApp.Instance.CurrentPlayer.CurrentCard.View.gameObject.transform.localScale = new Vector3( 1.1f, 1.1f, 1.0f );
		task.NotifyCompletion();
	}
}
