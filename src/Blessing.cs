/*
 * When drawn, the card locks its choice view, calls AddTime(1), heals the current player at once,
 * restores stamina 0.6 seconds later and queues a task to remove itself. Its text uses the two
 * fields regardless of level.
 */
using UnityEngine;

[System.Serializable]
public class Blessing : BaseEffect
{
    public int HealingAmount;
    public int StaminaAmount;

    public override void OnDrawn()
    {
        DisableInteraction();

        BattleApp.Instance.AddTime(1);

        Actions.Heal(BattleApp.Instance.CurrentPlayer, HealingAmount);

        new DelayedAction(() =>
        {
            Actions.UpdateStamina(BattleApp.Instance.CurrentPlayer, StaminaAmount);
        }, 0.6f).Start();

        Timeline.Instance.QueueAction(new DestroyCardWhenDrawnTask());
    }

    public override string DescriptionForLevel(int level) {
        return string.Format(Strings.CARD_BLESSING_DESCRIPTION, StaminaAmount, HealingAmount);
    }
}
