using System;
using UnityEngine;

/// <summary>
/// Puts Golem minions of this card's level into the target's deck, like ArmyOfTheDead.
/// </summary>
[Serializable]
public class SummonGolem : BaseEffect
{
	private int[] _numberOfGolems = { 1, 1, 2 };

	public override void Apply()
	{
		SummonSkeleton.Summon("Golem", _numberOfGolems[Ability.Level], Ability.Level);
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_SUMMON_GOLEM_DESCRIPTION, _numberOfGolems[level]);
	}

	/// <summary>
	/// Unplayable minion card: when drawn it attacks the player who drew it and slows them for a
	/// turn.
	/// </summary>
	[Serializable]
	public class Golem : BaseEffect
	{
		public static int[] Damage = { 4, 6, 9 };
		public static int[] Slow = { 1, 1, 2 };

		public override bool IsPlayable { get { return false; } }

		public override void OnDrawn()
		{
			DisableInteraction();
			Timeline.Instance.QueueAction(new AnimateMinionAttackTask(Ability.View.gameObject, Damage[Ability.Level]));
			BattleApp.Instance.CurrentPlayer.ApplyEffect(new HamstringEffect(Slow[Ability.Level], 1, this, Ability));
		}

		public override string DescriptionForLevel(int level)
		{
			return string.Format(Strings.CARD_GOLEM_DESCRIPTION, Damage[level], Slow[level]);
		}
	}
}
