/*
 * Turns the card-confirmation flow into a gold shop. The selection widget is a ShopSelectionWidget
 * and the extra info panel shows gold. Each time a card is selected, the confirm button turns red
 * or green depending on whether the session's gold covers that card's level-based price.
 * Confirming checks the price again, deducts gold through BattleApp, puts a hero-owned copy of the
 * card into the hero's discard pile and tells the widget to remove the sold card.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopController : CardConfirmationController {

    public override void Start() {
        View.ShowSingleColumn(false);
        View.ShowMultiColumn(false);
    }

    public override void AfterSliderCompleted() {
        
    }

    public override GameObject ExtraInfoProvider {
        get {
            return Prefab<GoldWidget>.Create().gameObject;
        }
    }

    public override void AfterConfirmation(AbilityData upgradedCard) {

        // The price is checked again here because selecting only recolours the button. Confirming
        // without enough gold just logs and returns, leaving gold and cards untouched.
        if (Singleton<Session>.Instance.Gold < Stats.GoldCostForCardLevel(upgradedCard.Level)) {
            MonoBehaviour.print("Not enough gold!");
            return;
        }

        BattleApp.Instance.UpdateGold(-Stats.GoldCostForCardLevel(upgradedCard.Level));
        View.DeselectCurrentCard();
        // A copy goes to the discard pile, so the card object held by the shop is not the one the
        // hero owns.
        AbilityData copy = upgradedCard.Copy();
        copy.Owner = Singleton<Session>.Instance.Hero;
        Singleton<Session>.Instance.Hero.Discard.AddCard(copy);

        // Let the selection widget know this card is sold out.
        (View.SelectionWidget as ShopSelectionWidget).Sold(upgradedCard);
    }

    public override void AfterCardSelected(AbilityData selectedCard) {
        bool isEnoughGold = Singleton<Session>.Instance.Gold >= Stats.GoldCostForCardLevel(selectedCard.Level);

        View.gameObject.GetComponentInChildren<GoldWidget>().MakeRed(!isEnoughGold);

        if (!isEnoughGold) {
            View.ConfirmationButton.GetComponent<Image>().color = Colors.REJECT;
        } else {
            View.ConfirmationButton.GetComponent<Image>().color = Colors.APPROVE;
        }
    }

    public override CardSelectionWidget CardSelectionWidgetProvider {
        get {
            return Prefab<ShopSelectionWidget>.Create();
        }
    }

    public override string Subtitle {
        get {
            return Strings.LEVEL_UP_SHOP_SUBTITLE;
        }
    }

    public override string Title {
        get {
            return Strings.LEVEL_UP_SHOP_TITLE;
        }
    }

    public override string ConfirmationMessage(AbilityData selectedCard) {
        return string.Format(Strings.SHOP_CONFIRMATION, selectedCard.Title, Stats.GoldCostForCardLevel(selectedCard.Level));
    }

    public override void PointerEnter(AbilityData highlightedCard) {
        View.ShowSingleColumnInfoText(highlightedCard.Description);
    }
}
