/*
 * Shows a deck as a stack whose top card rises with the card count. Attach stores the deck and
 * subscribes to card draws and additions, and each of them calls Sync to move TopCard. Subclasses
 * can hook DecorateTopCard and OnCardDrawn.
 */
using UnityEngine;

public class DeckView<T> : MonoBehaviour
{
    public GameObject TopCard;
    protected Deck<T> _deck;
    readonly int CARD_HEIGHT = 5;
    readonly int MAX_DECK_HEIGHT = 50;

    public virtual void Attach(Deck<T> deck)
    {
        _deck = deck;
        Sync();

        // Removing before adding keeps a single subscription if the same deck is attached twice.
        deck.CardDrawn -= deck_CardDrawn;
        deck.CardDrawn += deck_CardDrawn;

        deck.CardAdded -= Deck_CardAdded;
        deck.CardAdded += Deck_CardAdded;

        DecorateTopCard();
        Sync();
    }

    protected virtual void DecorateTopCard()
    {

    }

    void Deck_CardAdded(T card)
    {
        Sync();
    }

    void deck_CardDrawn(T card)
    {
        OnCardDrawn(card);
    }

    protected virtual void OnCardDrawn(T card)
    {
        Sync();
    }

    public virtual void Sync()
    {
        // Height is 5 per card, capped at 50. Four cards place it at y=20; twelve cards would give
        // 60, clamped to 50.
        TopCard.transform.localPosition = new Vector3(0, Mathf.Min(MAX_DECK_HEIGHT, _deck.Cards.Count * CARD_HEIGHT), -1);
    }

    void OnDestroy()
    {
        _deck.CardAdded -= Deck_CardAdded;
        _deck.CardDrawn -= deck_CardDrawn;
    }
}
