/*
 * Fills the shop's selection widget with three procedurally generated cards laid out in a row.
 * Each card is shrunk to 0.4 scale and has a gold price label beneath it, which starts red if the
 * session cannot afford it. Sold removes a bought card by matching its Id.
 */
using UnityEngine;
using System.Linq;

public class ShopSelectionWidget : CardSelectionWidget {

    static readonly int NUM_ITEMS_IN_SHOP = 3;
    static readonly int SPACE_BETWEEN_CARDS = 150;
    static readonly int GOLD_COST_OFFSET = 85;
    static readonly float CARD_SCALE_FACTOR = 0.4f;

    public override void Show() {
        float xPos = 40.0f;

        for (int i = 0; i < NUM_ITEMS_IN_SHOP; ++i) {
            // Shop generates random items.
            AbilityData data = Procedural.GenerateShopInventory();
            AbilityCard view = Ui.ShowAbilityView(data);
            this._cards.Add(view);
            
            view.Parent(this.gameObject);
            
            // Cards sit 150 units apart starting at x 40, so the three land at 40, 190 and 340.
            view.gameObject.transform.localPosition = new Vector3(xPos, -20, -1);
            view.gameObject.transform.localScale = new Vector3(CARD_SCALE_FACTOR, CARD_SCALE_FACTOR, 1);
            
            // Removing the handlers before adding them keeps each one attached only once, even if
            // the view already carried them.
            view.PointerEntered -= View_PointerEntered;
            view.PointerExited -= View_PointerExited;
            view.Clicked -= View_Clicked;

            view.PointerEntered += View_PointerEntered;
            view.PointerExited += View_PointerExited;
            view.Clicked += View_Clicked;

            GoldWidget gold = Prefab<GoldWidget>.Create();
			gold.StaticValue = Stats.GoldCostForCardLevel(data.Level) + "";
			gold.Parent(view);
            // Scaling by 1 / 0.4 = 2.5 cancels the card's 0.4 scale, so the label keeps its own
            // size.
            gold.gameObject.transform.localScale = new Vector3(1/CARD_SCALE_FACTOR, 1/CARD_SCALE_FACTOR, 1);

            gold.MoveToPosition(view.gameObject);
            gold.transform.position += new Vector3(0, -GOLD_COST_OFFSET, 0);

            if (Singleton<Session>.Instance.Gold < Stats.GoldCostForCardLevel(data.Level)) {
                gold.MakeRed(true);
            }

            xPos += SPACE_BETWEEN_CARDS;
        }
    }

    public void Sold(AbilityData data) {
        // kill card
        AbilityCard card = (from o in this._cards where o.Data.Id.Equals(data.Id) select o).First();
        this._cards.Remove(card);
        Destroy(card.gameObject);
    } 

}
