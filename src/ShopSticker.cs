/*
 * Shows a card price as text and turns it red whenever the price exceeds the session's gold. It
 * re-checks on every BattleApp gold update from Start until OnDestroy unsubscribes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShopSticker : MonoBehaviour {

    public int CostValue;
    public Text Cost;

    Color? _originalColor = null;

    void Start() {
        BattleApp.Instance.GoldCountUpdated += OnGoldCountUpdated;
    }

    void OnGoldCountUpdated(int goldAcquired, int newTotalGold) {
        Sync();
    }

    public void Sync() {
        // The first Sync records the prefab's text colour, so that colour can be restored once the
        // price is affordable again.
        if (_originalColor == null) { _originalColor = Cost.color; }
        
        if (CostValue > Singleton<Session>.Instance.Gold) {
            Cost.color = Color.red;
        } else {
            Cost.color = (Color)_originalColor;
        }
    }

    public static ShopSticker Show(int cost) {
        ShopSticker sticker = Prefab<ShopSticker>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        sticker.CostValue = cost;
        sticker.Cost.text = cost + Strings.GOLD_ICON;
        sticker.Sync();

        return sticker;
    }

    void OnDestroy() {
        BattleApp.Instance.GoldCountUpdated -= OnGoldCountUpdated;
    }


}
