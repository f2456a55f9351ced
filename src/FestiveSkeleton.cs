/*
 * A card that cannot be played. When it is drawn, it disables interaction and queues a
 * minion-attack animation task with damage taken from the static Damage table for its level.
 */
using UnityEngine;

public class FestiveSkeleton : BaseEffect
{
    public static int[] Damage = { 2, 4, 6 };

    public FestiveSkeleton()
	{
        
	}

	public override void OnDrawn()
	{
	    DisableInteraction();
		Timeline.Instance.QueueAction(new AnimateMinionAttackTask(Ability.View.gameObject, Damage[Ability.Level]));
	}

	public override bool IsPlayable { get { return false; } }

	public override string DescriptionForLevel(int level)
	{
	    return string.Format(Strings.CARD_FESTIVE_SKELETON_DESCRIPTION, Damage[level]);
    }
}
