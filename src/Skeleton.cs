/*
 * Minion card effect that cannot be played. When drawn, it disables interaction, queues an attack
 * animation carrying its damage value, and applies a BleedBuff to the current player.
 */
using System;
using UnityEngine;

[Serializable]
public class Skeleton : BaseEffect {
    public override bool IsPlayable
    {
        get {
            return false;
        }
    }

    /// <summary>
    /// Static, so these tables are shared by every Skeleton.
    /// </summary>
    public static int[] Bleed = new int[] { 1, 2, 3 };
    public static int[] Damage = new int[] { 3, 5, 7 };

    public override void OnDrawn() {
        DisableInteraction();
        // Passes the damage value to the animation task.
        Timeline.Instance.QueueAction(new AnimateMinionAttackTask(Ability.View.gameObject, Damage[Ability.Level]));
        BattleApp.Instance.CurrentPlayer.ApplyEffect(new BleedBuff(Bleed[Ability.Level], this, Ability));
    }

	public override string DescriptionForLevel(int level) {
		return string.Format(Strings.CARD_SKELETON_DESCRIPTION, Damage[level], Bleed[level]);
	}
}
