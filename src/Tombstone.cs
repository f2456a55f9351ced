using System;
using UnityEngine;

/// <summary>
/// Necromancer equipment: at the start of each of its holder's turns it puts Skeleton minions into
/// the opponent's deck.
/// </summary>
[Serializable]
public class Tombstone : BaseEffect
{
	private int[] _skeletonsPerTurn = { 1, 1, 2 };

	public override void Apply()
	{
		Ability.Owner.ApplyEffect(new Buff(_skeletonsPerTurn[Ability.Level], Ability, this));
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_TOMBSTONE_DESCRIPTION, _skeletonsPerTurn[level]);
	}

	[Serializable]
	public class Buff : BaseEffect
	{
		public int SkeletonsPerTurn;

		public Buff(int skeletonsPerTurn, AbilityData ability, BaseEffect parentEffect)
		{
			SkeletonsPerTurn = skeletonsPerTurn;
			Ability = ability;
			ParentEffect = parentEffect;
			Duration = 99;
		}

		/// <summary>
		/// Unit.OnStartTurn applies every effect of the player whose turn begins, so here the
		/// opponent is the current target.
		/// </summary>
		public override void Apply()
		{
			for (int i = 0; i < SkeletonsPerTurn; i++)
			{
				AbilityData skeleton = AbilityFactory.AbilityWithName("Skeleton");

				BattleApp.Instance.CurrentTarget.Deck.InsertCard(0, skeleton);
				BattleApp.Instance.CurrentTarget.Deck.Shuffle();

				Timeline.Instance.QueueAction(new AddSingleCardIntoDeckTask(AttachedUnit.View.gameObject,
					BattleApp.Instance.CurrentTarget.View.gameObject, skeleton).SetChannel(Guid.NewGuid().ToString()));
			}

			MinionOverlayView.Instance.Sync();
		}

		public override string BuffRepresentation
		{
			get { return SkeletonsPerTurn.ToString(); }
		}

		public override string EffectName()
		{
			return Strings.CARD_TOMBSTONE;
		}

		public override void Merge(BaseEffect effect)
		{
			SkeletonsPerTurn += (effect as Buff).SkeletonsPerTurn;
		}
	}
}
