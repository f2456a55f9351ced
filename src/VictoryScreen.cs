/*
 * The victory modal. Awake shows the hero's sprite. Start plays the victory sound and reports the
 * win-with-this-hero achievement. Show creates the prefab, moves it to the modal layer and sets
 * its z to 0.
 */
using UnityEngine;
using UnityEngine.UI;
using FMODUnity;

public class VictoryScreen : BaseGameOverScreen
{
    public Image RockingHero;

    void Awake()
    {
        RockingHero.sprite = ResourceCache.Instance.GetSprite(Session.Instance.Hero.SpriteName);
    }

    protected override void Start()
    {
        base.Start();
        RuntimeManager.PlayOneShot(Sounds.GAME_VICTORY);
        // The hero maps to an achievement key through Data, then to a platform id through the
        // current social config.
        Singleton<SocialManager>.Instance.CurrentSocial.NotifyAchievementCompleted(Singleton<SocialManager>.Instance.CurrentConfig.GetAchievementId(Data.AchievementIdForWinWithHero(Session.Instance.Hero)));
    }
    public static VictoryScreen Show()
    {
        var dialog = Prefab<VictoryScreen>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        Ui.MoveToModal(dialog.gameObject);
        dialog.gameObject.SetZ(0);
        return dialog;
    }
}
