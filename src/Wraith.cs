using System;
using UnityEngine;

/// <summary>
/// Unplayable minion card that attacks the player who draws it, like FestiveSkeleton.
/// </summary>
[Serializable]
public class Wraith : BaseEffect
{
	public static int[] Damage = { 3, 5, 7 };

	public override bool IsPlayable { get { return false; } }

	public override void OnDrawn()
	{
		DisableInteraction();
		Timeline.Instance.QueueAction(new AnimateMinionAttackTask(Ability.View.gameObject, Damage[Ability.Level]));
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_WRAITH_DESCRIPTION, Damage[level]);
	}
}
