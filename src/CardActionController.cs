/*
 * Adapts the generic card action handler to a SelectCardDialog. When the base class asks for a
 * dialog, it shows one with the current button text and copies the selected card's data into it.
 * It then routes the dialog's action and cancel events to the base handlers.
 */
using UnityEngine;

public class CardActionController : BaseCardActionHandler<SelectCardDialog, AbilityCard>
{
    string _actionButtonText;
    SelectCardDialog _selectCardDialog;

	public CardActionController (string actionButtonText) : base ()
	{
        _actionButtonText = actionButtonText;
	}

    /// <summary>
    /// Null until CreateAndBindDialog has run for the first time.
    /// </summary>
    public SelectCardDialog View
    {
        get { return _selectCardDialog; }
    }

    protected override SelectCardDialog CreateAndBindDialog ()
    {
        var selectCardDialog = SelectCardDialog.Show(_actionButtonText);
		selectCardDialog.Data = _selectedCard.Data;
        _selectCardDialog = selectCardDialog;
        return selectCardDialog;
    }

    /// <summary>
    /// The text is only read in CreateAndBindDialog, so it must be set before the next dialog
    /// opens. A dialog already on screen keeps its old label.
    /// </summary>
    public void UpdateActionButtonText(string text)
    {
        _actionButtonText = text;
    }

    protected override void SetUpActionAndCanceledHandlers ()
    {
        ActionDialog.ActionTaken += OnAction;
        ActionDialog.Cancelled += OnCanceled;
    }

    protected override GameObject CardAnchor
    {
        get { return ActionDialog.CardAnchor; }
    }
}
