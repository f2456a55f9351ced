/*
 * Shows the enemy minion count in an overlay that is shared as a single instance. Awake registers
 * the instance and subscribes to BattleApp. Each card played refreshes the count, and the end of a
 * battle resets it to 0. OnDestroy removes both subscriptions. Show and Hide fade the overlay's
 * canvas group in and out instead of destroying it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MinionOverlayView : MonoBehaviour
{
    public static MinionOverlayView Instance;
    public Text MinionCountText;
    public CanvasGroup CanvasGroup;

    private void Awake()
    {
        Instance = this;
        BattleApp.Instance.CardPlayed += Instance_CardPlayed;
        BattleApp.Instance.BattleFinished += Instance_BattleFinished;
    }

    private void Instance_BattleFinished()
    {
        MinionCountText.text = "0";
    }

    private void Instance_CardPlayed()
    {
        Sync();
    }

    public void Sync()
    {
        // Outside a battle the text is 0, and CurrentMonster is not read.
        MinionCountText.text = BattleApp.Instance.IsBattleGoing ? BattleApp.Instance.CurrentMonster.EnemyMinionCount.ToString() : "0";
    }

    public static MinionOverlayView Show()
    {
        Debug.Log("SHOW : " + UnityEngine.StackTraceUtility.ExtractStackTrace());

        // A repeat Show reuses the existing overlay. It brings the overlay to the front and fades
        // it back in rather than creating another one.
        if (Instance != null)
        {
            Instance.gameObject.transform.SetAsLastSibling();
            Instance.CanvasGroup.DOFade(1, 0.5f);
            return Instance;
        }

        var view = Prefab<MinionOverlayView>.CreatePrefab(Sprites.PREFAB_UI_PATH);

        view.Sync();

        return view;
    }

    public void Hide()
    {
        Debug.Log("HIDE : " + UnityEngine.StackTraceUtility.ExtractStackTrace());
        CanvasGroup.DOFade(0, 0.5f);
    }

    private void OnDestroy()
    {
        BattleApp.Instance.CardPlayed -= Instance_CardPlayed;
        BattleApp.Instance.BattleFinished -= Instance_BattleFinished;
    }
}
