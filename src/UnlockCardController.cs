/*
 * Spends gems to permanently unlock the selected card. The action is allowed only when the player
 * holds at least UnlockCardDialog.GEM_UNLOCK_COST gems; otherwise it plays an error sound and
 * shows a rejection message. On success it deducts the cost, records the card identifier, saves,
 * reports the unlock achievement and dismisses the dialog.
 */
using UnityEngine;

public class UnlockCardController : CardActionController
{
    public UnlockCardController(string buttonName) : base(buttonName)
    {
    }

    public override bool CanTakeAction
    {
        // With a cost of 100, exactly 100 gems is enough and 99 is not.
        get { return Singleton<PersistentData>.Instance.Gems >= UnlockCardDialog.GEM_UNLOCK_COST; }
    }

    protected override void OnAction()
    {
        // Taken before base.OnAction runs, so the unlock applies to the card that was selected
        // when the action began.
        var selected = _selectedCard;

        base.OnAction();

        if (!CanTakeAction)
        {
            FMODUnity.RuntimeManager.PlayOneShot(Sounds.ERROR);
            Ui.ShowSct(ActionDialog.gameObject, Colors.REJECT, Strings.NOT_ENOUGH_GEMS);
        }
        else
        {
            FMODUnity.RuntimeManager.PlayOneShot(Sounds.LEVEL_UP);

            Singleton<PersistentData>.Instance.UpdateGems(-UnlockCardDialog.GEM_UNLOCK_COST);

            Singleton<PersistentData>.Instance.UnlockedCards.Add(selected.Data.Identifier);
            // Saved after both the gem change and the new identifier, so the two persist together.
            Singleton<PersistentData>.Instance.Save();

            Singleton<SocialManager>.Instance.CurrentSocial.NotifyAchievementCompleted(Singleton<SocialManager>.Instance.CurrentConfig.GetAchievementId(Config.ACHIEVEMENT_UNLOCK_CARD));

            ActionDialog.Dismiss();
        }
    }
}
