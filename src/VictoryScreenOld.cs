/*
 * A victory panel that shows the hero portrait and the gems earned, and reports the win-with-hero
 * achievement on Start. Closing it shrinks the paper and then queues navigation to the main menu.
 * Display creates the panel, erases the current session and moves the panel to the modal layer.
 */
using DG.Tweening;
using FMODUnity;
using UnityEngine;
using UnityEngine.UI;

public class VictoryScreenOld : MonoBehaviour
{
    public Shade Shade;

    public GameObject Paper;

    public Image Portrait;
    public Text GemText;

    public Button CloseButton;

    private void Start()
    {
        RuntimeManager.PlayOneShot(Sounds.WOOSH);

        Paper.transform.localScale = Vector3.zero;
        Paper.transform.DOScale(1, 0.3f);

        Portrait.sprite = ResourceCache.Instance.GetSprite(Singleton<Session>.Instance.Hero.SpriteName);

        GemText.text = Stats.GemsEarned().ToString();

        CloseButton.onClick.AddListener(() =>
        {
            Shade.FadeOut();
            RuntimeManager.PlayOneShot(Sounds.WOOSH);
            // Scene navigation is queued on the timeline only after the 0.3-second shrink
            // finishes.
            Paper.transform.DOScale(0, 0.3f).OnComplete(() =>
            {
                Timeline.Instance.QueueAction(new NavigateToSceneTask(Scenes.MAIN_MENU));
            });
        });

        Singleton<SocialManager>.Instance.CurrentSocial.NotifyAchievementCompleted(
            Singleton<SocialManager>.Instance.CurrentConfig.GetAchievementId(
                Data.AchievementIdForWinWithHero(Singleton<Session>.Instance.Hero)));
    }

    public static VictoryScreenOld Display()
    {
        var prefab = Prefab<VictoryScreenOld>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        // Erase runs here, before this object's Start reads the session's Hero for the portrait
        // and the achievement.
        Singleton<Session>.Instance.Erase();
        Ui.MoveToModal(prefab.gameObject);
        return prefab;
    }
}
