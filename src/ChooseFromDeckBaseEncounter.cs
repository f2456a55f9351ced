/*
 * Base flow for encounters where the player picks a card from their own deck. Begin shows the
 * encounter card, then after one second switches to the deck view and listens for taps and cancel.
 * A tapped card goes to _actionController and scrolling is locked. Cancelling the action restores
 * scrolling, while cancelling the deck view ends the encounter through Finish. Subclasses override
 * the bar texts, the handlers and Finish.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ChooseFromDeckBaseEncounter : EncounterCard
{
    [NonSerialized]
    protected AbilityCard _selectedCard;
    [NonSerialized]
    protected CardActionController _actionController;
    [NonSerialized]
    protected ShowDeckView _showDeckView;

    public ChooseFromDeckBaseEncounter() : base()
    {
    }

    public override void Begin()
    {
        Singleton<BottomBarManager>.Instance.Disable(true);

        BattleApp.Instance.BeginEncounter(this);
        View = SimpleIconCardView.Create().AddChoiceCapability();
        View.Attach(this);

        View.MoveAbovePosition(BattleApp.Instance.CurrentEncounterDeck.TopCard);

        View.Flip();

        BattleApp.Instance.StartCoroutine(StartBegin());
        // _actionController must be non-null when Begin runs, or these subscriptions throw.
        _actionController.ActionTaken += _actionController_ActionTaken;
        _actionController.Canceled += _actionController_Canceled;
    }

    protected virtual void _actionController_Canceled()
    {
        _showDeckView.IsScrollEnabled = true;
    }

    protected virtual void _actionController_ActionTaken()
    {
        _actionController.ActionDialog.Dismiss();
    }

    protected virtual IEnumerator StartBegin()
    {
        yield return new WaitForSeconds(1f);

        Singleton<BottomBarManager>.Instance.AnimateDismiss();

        _showDeckView = BattleApp.Instance.TransitionToDeckView(TopBarTitle, TopBarInfo);

        // Removing the handlers before adding them keeps a single subscription even if this runs
        // more than once against the same view.
        _showDeckView.Canceled -= DeckView_Canceled;
        _showDeckView.CardTapped -= DeckView_CardTapped;
        _showDeckView.Canceled += DeckView_Canceled;
        _showDeckView.CardTapped += DeckView_CardTapped;
    }

    protected virtual string TopBarTitle
    {
        get
        {
            return Strings.ACTION_DIALOG_DECK_TITLE;
        }
    }

    protected virtual string TopBarInfo
    {
        get
        {
            return Strings.ACTION_DIALOG_TEMPLE_INFO;
        }
    }

    protected virtual void DeckView_CardTapped(AbilityCard card)
    {
        // Scrolling stays locked while the action is pending and is unlocked again only by
        // _actionController_Canceled.
        _showDeckView.IsScrollEnabled = false;

        _selectedCard = card;
        _actionController.Select(card, 0, card.gameObject.transform.position, _showDeckView.gameObject);
    }

    protected void DeckView_Canceled()
    {
        Finish();
    }

    /// <summary>
    /// Re-enables the bottom bar that Begin disabled and unsubscribes from the deck view so later
    /// taps no longer reach this encounter.
    /// </summary>
    protected virtual void Finish()
    {
        Singleton<BottomBarManager>.Instance.Disable(false);

        _showDeckView.Canceled -= DeckView_Canceled;
        _showDeckView.CardTapped -= DeckView_CardTapped;

        View.Dismiss();

        BattleApp.Instance.FinishCurrentEncounter();
    }
}
