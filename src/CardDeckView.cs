/*
 * Deck view for ability cards that gives its object a fixed name on Awake and refreshes a text
 * beside the deck on every Sync. The top card is shown back up, with its icon and tint taken from
 * the session's current biome.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardDeckView : DeckView<AbilityData>
{
    public static readonly string GAMEOBJECT_NAME = "@ability_deck_view";
    public Text CardsRemainingText;

    void Awake()
    {
        this.gameObject.name = GAMEOBJECT_NAME;
        SyncCardsRemainingText();
    }

    protected override void DecorateTopCard()
    {
        var iconSprite = Sprites.ENCOUNTER_MONSTER;
        var cardBackColorSplash = Colors.CARD_BACK_MONSTER;
        if (BattleApp.Instance.CurrentPlayer == Singleton<Session>.Instance.Hero)
        {
            iconSprite = Sprites.CARD_SWORD;
            cardBackColorSplash = Colors.CARD_BACK_HERO;
        }

        var cardView = TopCard.GetComponent<SimpleIconCardView>();
        cardView.ShowCardBack(true);
        // The back's icon and splash colour come from the session's current biome.
        cardView.BackIcon.sprite = Resources.Load<Sprite>(Singleton<Session>.Instance.CurrentBiome.SpriteName);
        cardView.BackColorSplash.color = Singleton<Session>.Instance.CurrentBiome.OverlayColor;
    }

    public override void Sync()
    {
        // The base view is synced first, then the text.
        base.Sync();
        SyncCardsRemainingText();
    }

    private void SyncCardsRemainingText()
    {
        // The text is BattleApp's Time followed by the action icon rather than a card count; with
        // no deck it is blank.
        if (_deck != null)
            CardsRemainingText.text = BattleApp.Instance.Time + Strings.ACTION_ICON;
        else
            CardsRemainingText.text = string.Empty;
    }
}
