/*
 * Shows the temple's gold cost on a sticker that is green when the session can afford it and red
 * otherwise, refreshed on every gold change.
 */
using UnityEngine;

public class TemplePriceSticker : MonoBehaviour
{
    public static readonly string GAMEOBJECT_NAME = "temple_price_sticker";

    public UnityEngine.UI.Text CostText;
    public UnityEngine.UI.Image StickerSprite;

    void Start()
    {
        Sync();
        BattleApp.Instance.GoldCountUpdated += Instance_GoldCountUpdated;
    }

    void Instance_GoldCountUpdated(int goldAcquired, int newTotalGold)
    {
        Sync();
    }

    void Sync()
    {
        // Example: with 100 gold and a cost of 120 the sticker is red; at 120 or more it turns
        // green.
        if (Singleton<Session>.Instance.Gold >= Stats.GoldCostForTemple())
        {
            StickerSprite.sprite = ResourceCache.Instance.GetSprite(Sprites.STICKER_GREEN);
        }
        else
        {
            StickerSprite.sprite = ResourceCache.Instance.GetSprite(Sprites.STICKER_RED);
        }

        CostText.text = Stats.GoldCostForTemple() + "<size='60'>$</size>";
    }

    public static TemplePriceSticker Create(Vector3 worldSpacePosition)
    {
        var instance = Prefab<TemplePriceSticker>.CreatePrefab(worldSpacePosition, Sprites.PREFAB_UI_PATH);
        instance.gameObject.name = GAMEOBJECT_NAME;
        return instance;
    }

    void OnDestroy()
    {
        // Unsubscribing here stops gold updates from reaching a destroyed sticker.
        BattleApp.Instance.GoldCountUpdated -= Instance_GoldCountUpdated;
    }
}
