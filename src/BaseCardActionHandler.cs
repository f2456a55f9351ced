/*
 * Handles one selected card inside an action dialog. Select records where the card came from, adds
 * floating and shadow components, reparents the card into a dialog the subclass builds, and moves
 * it to CardAnchor. Subclasses supply the dialog, the anchor and the button wiring, then call
 * OnAction or OnCanceled. Both undo the selection by restoring the card's parent, sibling index,
 * scale and position. CardSelected, ActionTaken and Canceled report each step.
 */
using DG.Tweening;
using UnityEngine;
public abstract class BaseCardActionHandler<DIALOGVIEW, CARDVIEW>
    where DIALOGVIEW : MonoBehaviour
    where CARDVIEW : MonoBehaviour
{
    public string ActionButtonText;
    protected CARDVIEW _selectedCard;
    protected Vector3 _originalScale;
    protected int _selectedCardChildIndex;
    protected int _selectedCardIndex;
    protected Vector3 _positionToReturnCardTo;
    protected GameObject _originalParent;
    public DIALOGVIEW ActionDialog;
    /// <summary>
    /// Subclasses must override this, because Select moves the card to this anchor.
    /// </summary>
    protected virtual GameObject CardAnchor { get { return null; } }
    public CARDVIEW SelectedCard {
        get { return _selectedCard; }
    }

    public delegate void OnCardSelectedHandler(CARDVIEW card);

    public event OnCardSelectedHandler CardSelected;

    public void Select(CARDVIEW card, int cardIndex, Vector3 positionToReturnCardTo, GameObject dialogParent) {
        // Re-selecting the current card does nothing.
        if (card == _selectedCard)
            return;

        _selectedCard = card;
        // Saved so that OnAction and OnCanceled can put back the scale, parent, sibling index and
        // position.
        _originalScale = _selectedCard.gameObject.transform.localScale;
        
        _selectedCard.gameObject.AddComponent<Float>();
        _selectedCard.gameObject.AddComponent<DepthDependentShadow>();
        _selectedCardChildIndex = _selectedCard.gameObject.transform.GetSiblingIndex();
        _selectedCardIndex = cardIndex;
        _positionToReturnCardTo = positionToReturnCardTo;
        _originalParent = _selectedCard.gameObject.transform.parent.gameObject;
        // The subclass must return a live dialog, since the card is parented to it next.
        ActionDialog = CreateAndBindDialog();
        ActionDialog.Parent(dialogParent);
        ActionDialog.gameObject.MoveToPositionXY(Camera.main.gameObject);
        _selectedCard.Parent(ActionDialog.gameObject);
        // Making the card the last sibling draws it over the dialog's other children.
        card.gameObject.transform.SetAsLastSibling();
        SetUpActionAndCanceledHandlers();
        card.gameObject.transform.DOMove(new Vector3(CardAnchor.GetX(), CardAnchor.GetY(), CardAnchor.GetZ()), 0.15f);
        if (CardSelected != null) {
            CardSelected(card);
        }
    }

    protected virtual void SetUpActionAndCanceledHandlers() {

    }

    protected virtual DIALOGVIEW CreateAndBindDialog() {
        return null;
    }

    public virtual bool CanTakeAction { get { return true; } }

    public delegate void OnActionTakenHandler();

    public event OnActionTakenHandler ActionTaken;
    
    protected virtual void OnAction() {
        // When blocked, no sound plays and the card stays selected.
        if (!CanTakeAction) {
            return;
        }
        FMODUnity.RuntimeManager.PlayOneShot(Sounds.BUTTON_CLICK);
        // With no selection the click still sounds, but ActionTaken does not fire.
        if (_selectedCard == null)
            return;

        var card = _selectedCard.gameObject;
        Object.Destroy(_selectedCard.gameObject.GetComponent<DepthDependentShadow>());
        Object.Destroy(_selectedCard.gameObject.GetComponent<Float>());
        _selectedCard.gameObject.transform.SetParent(_originalParent.transform);
        _selectedCard.transform.SetSiblingIndex(_selectedCardChildIndex);
        // The card's position tweens back over 0.3 s while its scale snaps back at once.
        _selectedCard.gameObject.transform.DOMove(_positionToReturnCardTo, 0.3f);
        _selectedCard.gameObject.transform.localScale = _originalScale;
        _selectedCard = null;
        if (ActionTaken != null) {
            ActionTaken();
        }
    }

    public delegate void OnCancelledHandler();
    public event OnActionTakenHandler Canceled;

    /// <summary>
    /// Expects a selected card and does not consult CanTakeAction.
    /// </summary>
    protected void OnCanceled() {
        FMODUnity.RuntimeManager.PlayOneShot(Sounds.BUTTON_CLICK);
        var depthShadow = _selectedCard.gameObject.GetComponent<DepthDependentShadow>();
        Object.Destroy(_selectedCard.gameObject.GetComponent<Float>());
        Object.Destroy(depthShadow);
        _selectedCard.gameObject.transform.SetParent(_originalParent.transform);
        _selectedCard.transform.SetSiblingIndex(_selectedCardChildIndex);
        _selectedCard.gameObject.transform.DOMove(_positionToReturnCardTo, 0.3f);
        _selectedCard.gameObject.transform.localScale = _originalScale;
        _selectedCard = null;
        if (Canceled != null) {
            Canceled();
        }
    }
}
