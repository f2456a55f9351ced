/*
 * Adapts BaseCardActionHandler to hero confirmation: it opens a ConfirmHeroDialog bound to the
 * selected unit view, uses the dialog's card anchor, and routes the dialog's Canceled and
 * Confirmed events to the base handlers.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public class ConfirmHeroController : BaseCardActionHandler<ConfirmHeroDialog, UnitView> {
    protected override GameObject CardAnchor {
        get { return ActionDialog.CardAnchor; }
    }

    protected override ConfirmHeroDialog CreateAndBindDialog() {
        var dialog = ConfirmHeroDialog.Show();
		dialog.SelectedHero = _selectedCard;
		return dialog;
    }

    protected override void SetUpActionAndCanceledHandlers() {
        ActionDialog.Canceled += new ConfirmHeroDialog.OnCancelHandler(OnCanceled);
        ActionDialog.Confirmed += new ConfirmHeroDialog.OnConfirmedHandler(OnAction);
    }

}
