/*
 * Bottom bar that opens the deck browser and shows how much XP is left to the next level. The text
 * is refreshed on every session XP update, and the subscription is removed when the bar is
 * destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class DefaultHud : BottomBar {
  public Button DeckButton;
  public Text XpText;

  void Start() {
    DeckButton.onClick.AddListener(() => BattleApp.Instance.BrowseDeckView());
    SyncXpText();
    Singleton<Session>.Instance.Xp.Updated += Xp_Updated;
  }

  private void SyncXpText() {
    // Mathf.Max keeps the displayed remainder at zero or above when current XP exceeds the max.
    XpText.text = string.Format(Strings.NEXT_LEVEL_XP, Mathf.Max(0, Singleton<Session>.Instance.Xp.Max - Singleton<Session>.Instance.Xp.Current));
  }

  private void Xp_Updated(int newValue) {
    SyncXpText();
  }

  public static DefaultHud Create() {
    return Prefab<DefaultHud>.CreatePrefab(Sprites.PREFAB_UI_PATH);
  }

  void OnDestroy() {
    Singleton<Session>.Instance.Xp.Updated -= Xp_Updated;
  }

}
