/*
 * Hosts an UnlockCardController, created in Awake with a button label that includes the gem cost.
 * The dialog destroys itself when the controller reports an action or a cancel. Show creates it
 * from the UI prefab and hides the gem overlay; OnDestroy shows the overlay again and unhooks the
 * handlers.
 */
using UnityEngine;

public class UnlockCardDialog : MonoBehaviour
{
    /// <summary>
    /// Gem price used by the controller for both its affordability check and its deduction.
    /// </summary>
    public static readonly int GEM_UNLOCK_COST = 100;

    public UnlockCardController UnlockController;

    private void Awake()
    {
        UnlockController = new UnlockCardController(string.Format(Strings.UNLOCK_CARD, GEM_UNLOCK_COST));
        UnlockController.ActionTaken += UnlockController_ActionTaken;
        UnlockController.Canceled += UnlockController_Canceled;
        UnlockController.CardSelected += UnlockController_CardSelected;
    }

    private void UnlockController_CardSelected(AbilityCard card)
    {
        // Selecting an already-unlocked card hides the action button, so that card can't be bought
        // again.
        if (Singleton<PersistentData>.Instance.IsAbilityUnlocked(card.Data))
        {
            UnlockController.ActionDialog.ActionButton.gameObject.SetActive(false);
        }
    }

    private void UnlockController_Canceled()
    {
        GemOverlayView.Show();
        Destroy(gameObject);
    }

    private void UnlockController_ActionTaken()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Runs on both the cancel and the action paths, so the gem overlay returns whichever way the
    /// dialog closes.
    /// </summary>
    private void OnDestroy()
    {
        UnlockController.ActionTaken -= UnlockController_ActionTaken;
        UnlockController.Canceled -= UnlockController_Canceled;

        GemOverlayView.Show();
    }

    public static UnlockCardDialog Show()
    {
        UnlockCardDialog prefab = Prefab<UnlockCardDialog>.CreatePrefab(Sprites.PREFAB_UI_PATH);

        GemOverlayView.Instance.Hide();

        return prefab;
    }
}
