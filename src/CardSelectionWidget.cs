/*
 * Base widget that lists cards for selection and re-raises their pointer and click events as its
 * own. Subclasses build their cards in Show, which Start calls once.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class CardSelectionWidget : MonoBehaviour
{
    protected AbilityData SelectedCard;
    protected List<AbilityCard> _cards = new List<AbilityCard>();

    private void Start()
    {
        Show();
    }

    public virtual void Show()
    {
    }

    public void OnDestroy()
    {
        // Handlers are removed only from cards held in _cards, so a card that was subscribed but
        // never added keeps its handlers.
        foreach (var card in _cards)
        {
            card.PointerEntered -= View_PointerEntered;
            card.PointerExited -= View_PointerExited;
            card.Clicked -= View_Clicked;
        }
    }

    public delegate void OnPointerEnteredHandler(AbilityData data);
    public event OnPointerEnteredHandler PointerEntered;
    protected void View_PointerEntered(AbilityData data)
    {
        if (PointerEntered != null)
            PointerEntered(data);
    }

    public delegate void OnPointerExitedHandler(AbilityData data);
    public event OnPointerExitedHandler PointerExited;
    protected void View_PointerExited(AbilityData data)
    {
        if (PointerExited != null)
            PointerExited(data);
    }

    public delegate void OnCardSelectedHandler(AbilityData data);
    public event OnCardSelectedHandler CardSelected;
    protected void View_Clicked(AbilityCard card, AbilityData data)
    {
        // The choice is stored before the event fires, so SelectedCard is set even when nothing
        // listens.
        SelectedCard = data;

        if (CardSelected != null)
            CardSelected(SelectedCard);
    }
}
