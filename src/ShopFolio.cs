/*
 * Runs the modal card shop that Show opens. It slides the folio in from the left, builds cards
 * from the first three cards of the bundle, and gives each a price sticker. Clicking an affordable
 * card records it and its positions, opens a purchase dialog and lifts the card to the centre. The
 * dialog's action handler completes the purchase and its cancel handler returns the card to its
 * anchor; both clear _selectedCard so the next click is accepted. Dismiss slides the folio out,
 * raises Dismissed and destroys the object.
 */
using static Bundles;
using DG.Tweening;
using FMODUnity;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ShopFolio : MonoBehaviour {

    public GameObject[] PriceAnchors;

    public List<GameObject> CardAnchors = new List<GameObject>();
    public List<GameObject> Cards = new List<GameObject>();
    List<GameObject> _priceStickers = new List<GameObject>();

    public GameObject Folio;
    public Shade Shade;
    public Button CloseButton;

    public delegate void OnDismissHandler();
    public event OnDismissHandler Dismissed;

    AbilityCard _selectedCard = null;
    int _selectedCardChildIndex;
    int _selectedCardIndex;
    public Text PlayerGoldText;

    public SelectCardDialog PurchaseDialog;
    public Bundle Bundle;

    /// <summary>
    /// Unity runs Start after Show has assigned Bundle, so GenerateInventory can read it here. The
    /// close button routes through the shared debounce helper under the key shop_cancel_button.
    /// </summary>
    void Start() {
        GenerateInventory();
        CloseButton.onClick.AddListener(() => {
            Singleton<DebounceHelper>.Instance.Debounce("shop_cancel_button", () => {
                Dismiss();
            });
        });

        Sync();
    }

    void Sync() {
        PlayerGoldText.text = "$" + Singleton<Session>.Instance.Gold;
    }

    public static ShopFolio Show(Bundle bundle) {
        ShopFolio folio = Prefab<ShopFolio>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        folio.Bundle = bundle;
        Ui.MoveToModal(folio.gameObject, 0);
        folio.CloseButton.transform.localScale = Vector3.zero;
        // The folio is pushed 2000 units left so the tween below slides it in to world x -58. The
        // close button stays at zero scale until the slide ends, then pops from 2.5x down to 1
        // with a bounce.
        folio.Folio.transform.localPosition -= new Vector3(2000, 0, 0);

        folio.Folio.transform.DOMoveX(-58.0f, 1.1f).SetEase(Ease.OutQuint).OnComplete(()  => {
            folio.CloseButton.transform.localScale = new Vector3(2.5f, 2.5f, 1);
            folio.CloseButton.transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.OutBounce);
        });

		RuntimeManager.PlayOneShot(Sounds.SLIDE_DECK);

        return folio;
    }

    public void Dismiss() {
        Shade.FadeOut();
        Folio.transform.DOMoveX(-2000, 0.8f).OnComplete(() => {
            if (Dismissed != null) {
                Dismissed();
            }

            Destroy(this.gameObject);
        });

		RuntimeManager.PlayOneShot(Sounds.SLIDE_DECK);
    }

    void GenerateInventory() {
        // Reads Bundle.Cards[0] to [2], so the bundle needs at least three cards. Index i also
        // pairs each card with CardAnchors[i] and PriceAnchors[i].
        for (int i = 0; i < 3; ++i) {
            var bundleCard = Bundle.Cards[i];
            AbilityData data = AbilityFactory.AbilityWithName(bundleCard.Identifier);
            data.Effect.Ability = data;

            int levelDelta = MiscUtil.ZeroOrOne();

            // The level is the current floor plus the delta from ZeroOrOne, capped at
            // MAX_CARD_LEVEL. For example, floor 3 with a delta of 1 and a higher cap gives level
            // 4.
            data.Level = Mathf.Min(Singleton<Session>.Instance.CurrentFloor + levelDelta, Stats.MAX_CARD_LEVEL);
            AbilityCard view = Ui.ShowAbilityViewWithShadow(data);
            data.Owner = Singleton<Session>.Instance.Hero;
            view.Attach(data);
            view.Parent(this.Folio);

            // Taking the anchor's sibling slot makes the card draw at the anchor's depth in the
            // folio hierarchy.
            view.transform.SetSiblingIndex(CardAnchors[i].gameObject.transform.GetSiblingIndex());
            view.MoveAbovePosition(CardAnchors[i]);
            Cards.Add(view.gameObject);

            view.Clicked += View_Clicked;

            // The sticker uses the same ShopGoldCostForCardLevel as the affordability check and
            // the charge, so it shows exactly what gets deducted.
            ShopSticker sticker = ShopSticker.Show(Stats.ShopGoldCostForCardLevel(data.Level));
            sticker.Parent(this.PriceAnchors[i]);
            sticker.MoveAbovePosition(this.PriceAnchors[i]);
            _priceStickers.Add(sticker.gameObject);
        }
    }

    void View_Clicked(AbilityCard card, AbilityData data) {

        // Only one card can be in the purchase flow at a time. Clicks are ignored until
        // ActionTaken or Cancelled clears _selectedCard.
        if (_selectedCard != null) {
            return;
        }

		RuntimeManager.PlayOneShot(Sounds.BUTTON_CLICK);

        bool isEnoughGold = Singleton<Session>.Instance.Gold >= Stats.ShopGoldCostForCardLevel(card.Data.Level);

        if (!isEnoughGold) {
			RuntimeManager.PlayOneShot(Sounds.ERROR);
            Ui.ShowSct(Vector3.zero, Colors.REJECT, Strings.NOT_ENOUGH_GOLD);
            return;
        }


        _selectedCard = card;
        // Both indices are saved before SetAsLastSibling reorders the card, so Cancelled can
        // restore its draw order and send it back to the matching anchor.
        _selectedCardChildIndex = _selectedCard.gameObject.transform.GetSiblingIndex();
        _selectedCardIndex = this.Cards.IndexOf(_selectedCard.gameObject);

        PurchaseDialog = SelectCardDialog.Show(Strings.ACTION_BUY + "\n" + Stats.ShopGoldCostForCardLevel(_selectedCard.Data.Level) + "$");
        PurchaseDialog.Data = _selectedCard.Data;
        PurchaseDialog.Parent(this.Folio.gameObject);

        // Raise it on top of other cards.
        card.gameObject.transform.SetAsLastSibling();

        PurchaseDialog.Cancelled += PurchaseDialog_Cancelled;
        PurchaseDialog.ActionTaken += PurchaseDialog_ActionTaken;

        // Moves the card to world x and y zero while keeping its own z.
        card.gameObject.transform.DOMove(new Vector3(0, 0, card.GetZ()), 0.15f);

        card.gameObject.AddComponent<DepthDependentShadow>();
    }

    void PurchaseDialog_ActionTaken() {
        PurchaseDialog.Dismiss();

        Destroy(_selectedCard.gameObject.GetComponent<DepthDependentShadow>());
        Timeline.Instance.QueueAction(new AnimateArmTakingObject(this._selectedCard.gameObject, false));

        Singleton<Session>.Instance.Hero.Deck.AddCard(_selectedCard.Data);
        _selectedCard.Data.Owner = Singleton<Session>.Instance.Hero;

        // _selectedCardIndex also identifies the sticker, because cards and stickers were added to
        // their lists in the same order.
        Destroy(_priceStickers[_selectedCardIndex]);

        BattleApp.Instance.UpdateGold(-Stats.ShopGoldCostForCardLevel(_selectedCard.Data.Level));

        // Cleared last because the lines above still read the selected card's data.
        _selectedCard = null;

		RuntimeManager.PlayOneShot(Sounds.COIN);
        Sync();
    }

    void PurchaseDialog_Cancelled() {
        Destroy(_selectedCard.gameObject.GetComponent<DepthDependentShadow>());
        _selectedCard.transform.SetSiblingIndex(_selectedCardChildIndex);
        _selectedCard.gameObject.transform.DOMove(CardAnchors[_selectedCardIndex].transform.position, 0.3f);
        _selectedCard = null;
    }
}
