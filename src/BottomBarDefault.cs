/*
 * Out-of-battle bottom bar showing the XP left to the next level and the encounters remaining.
 * Update polls Session and rewrites a label only when its value changes. The deck button dismisses
 * the bar and opens the deck browser.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class BottomBarDefault : BottomBar {
    public Text Gold;
    public Text EncountersRemaining;
    public Text XpToLevelText;
    public Button ShowDeckButton;
    public Image EncountersRemainingIcon;
    public Text EncounterCardsRemainingText;
    int _lastEncounterDeckCount; // avoid updating the label every frame
    int _lastXpCount;
    void Start() {
        ShowDeckButton.onClick.AddListener(() => {
            FMODUnity.RuntimeManager.PlayOneShot(Sounds.BUTTON_CLICK);
            BottomBarManager.Instance.AnimateDismiss();
            BattleApp.Instance.BrowseDeckView();
        });
        SyncXp();
    }
    public override void Disable(bool shouldDisable) {
        // Only the deck button is affected.
        ShowDeckButton.interactable = !shouldDisable;
    }
    void SyncXp() {
        _lastXpCount = Session.Instance.Xp.Current;
        // For example, with Max 100 and Current 120 the label shows 0 XP.
        XpToLevelText.text = Mathf.Max(0, Session.Instance.Xp.Max - Session.Instance.Xp.Current) + " XP";
    }
    void Update() {
        if (Session.Instance.Xp.Current != _lastXpCount) {
            SyncXp();
        }
        // _lastEncounterDeckCount starts at 0, so a total of 0 leaves the label as the prefab set
        // it.
        if (Session.Instance.Encounters.TotalCount != _lastEncounterDeckCount) {
            _lastEncounterDeckCount = Session.Instance.Encounters.TotalCount;
            EncountersRemaining.text = Session.Instance.Encounters.TotalCount.ToString();
        }
    }
    public new static BottomBarDefault Create() {
        return Prefab<BottomBarDefault>.CreatePrefab(Sprites.PREFAB_UI_PATH);
    }
    void OnDestroy() {

    }
}
