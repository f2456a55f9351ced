/// <summary>
/// Passes each card tapped in the shared ShowDeckView to a CardActionController, along with a zero,
/// the card's world position and the deck view's object. Each constructor call adds its own
/// handlers. Canceling the deck view removes its two handlers, and canceling the action controller
/// removes that handler and dismisses its ActionDialog.
/// </summary>
public class BrowseDeckController
{
    private CardActionController _actionController;

    public BrowseDeckController()
    {
        ShowDeckView.Instance.CardTapped += Instance_CardTapped;
        ShowDeckView.Instance.Canceled += Instance_Canceled;

        _actionController = new CardActionController(null);
        _actionController.Canceled += _actionController_Canceled;
    }

    private void Instance_Canceled()
    {
        ShowDeckView.Instance.CardTapped -= Instance_CardTapped;
        ShowDeckView.Instance.Canceled -= Instance_Canceled;
    }

    private void _actionController_Canceled()
    {
        _actionController.Canceled -= _actionController_Canceled;
        _actionController.ActionDialog.Dismiss();
    }

    private void Instance_CardTapped(AbilityCard card)
    {
        _actionController.Select(card, 0, card.gameObject.transform.position, ShowDeckView.Instance.gameObject);
    }
}
