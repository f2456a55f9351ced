/*
 * Shows the gold cost of the next level for a card. The sticker is green when the session has
 * enough gold and red otherwise. It refreshes at Start, on each gold update and on each level
 * change of its card, and it drops both subscriptions when destroyed. Create sets Data, which
 * Start needs.
 */
using DG.Tweening;
using FMODUnity;
using UnityEngine;
using UnityEngine.UI;

public class PriceSticker : MonoBehaviour
{
    public static readonly string GAMEOBJECT_NAME = "price_sticker";
    public AbilityData Data;
    public Text CostText;
    public Image StickerSprite;

    void Start()
    {
        Sync();

        BattleApp.Instance.GoldCountUpdated += Instance_GoldCountUpdated;
        Data.LevelUpdated += Data_LevelUpdated;
    }

    private void Data_LevelUpdated()
    {
        Sync();
    }

    private void Instance_GoldCountUpdated(int goldAcquired, int newTotalGold)
    {
        Sync();
    }

    private void Sync()
    {
        // Max-level cards and potions get no sticker. Unity defers Destroy to the end of the
        // frame, so the rest of this Sync still runs once.
        if (Data.Level == Stats.MAX_CARD_LEVEL || Data.Effect is Potion)
        {
            Destroy(gameObject);
        }

        // The comparison is >=, so exactly enough gold counts as affordable. Example: 50 gold
        // against a cost of 50 shows green.
        if (Singleton<Session>.Instance.Gold >= Stats.GoldCostForCardLevel(Data.Level))
        {
            StickerSprite.sprite = ResourceCache.Instance.GetSprite(Sprites.STICKER_GREEN);
        }
        else
        {
            StickerSprite.sprite = ResourceCache.Instance.GetSprite(Sprites.STICKER_RED);
        }

        CostText.text = Stats.GoldCostForCardLevel(Data.Level) + "<size='60'>$</size>";
    }

    public static PriceSticker Create(AbilityData data, Vector3 position)
    {
        var sticker = Prefab<PriceSticker>.CreatePrefab(position, Sprites.PREFAB_UI_PATH);
        sticker.Data = data;
        sticker.gameObject.name = GAMEOBJECT_NAME;
        return sticker;
    }

    void OnDestroy()
    {
        BattleApp.Instance.GoldCountUpdated -= Instance_GoldCountUpdated;
        Data.LevelUpdated -= Data_LevelUpdated;
    }
}
