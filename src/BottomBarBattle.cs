/*
 * Battle bottom bar that refreshes the current unit's portrait, action count and deck counts
 * whenever BattleApp reports a new turn or a time change. Start subscribes to those events and
 * OnDestroy removes the subscriptions.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class BottomBarBattle : BottomBar {
    void Start() {
        BattleApp.Instance.NextTurnBegun += Instance_NextTurnBegun;
        BattleApp.Instance.TimeUpdated += Instance_TimeUpdated;
        // save the local position before changing it
        var originalPosition = CurrentCharacterSprite.gameObject.transform.localPosition;
        // The portrait slides in from 1500 units left over one second. It stays hidden until the
        // first Sync activates it.
        CurrentCharacterSprite.gameObject.transform.localPosition -= new Vector3(1500, 0, 0);
        CurrentCharacterSprite.gameObject.transform.DOLocalMoveX(originalPosition.x, 1);
        CurrentCharacterSprite.gameObject.SetActive(false);
    }
    void Instance_TimeUpdated() {
        Sync();
    }
    void Instance_NextTurnBegun(Unit currentPlayer) {
        Sync();
    }
    void Sync() {
        var currentPlayer = BattleApp.Instance.CurrentPlayer;
        CurrentCharacterSprite.sprite = currentPlayer.View.Portrait.sprite;
        CurrentCharacterSprite.gameObject.SetActive(true);
        // A negative Time shows as 0.
        NumActions.text = Mathf.Max(0, BattleApp.Instance.Time) + Strings.ACTION_ICON;
        // The format receives, in order, the deck count, the total card count and the discard
        // count.
        DeckInfo.text = string.Format(Strings.BATTLE_BAR_DECK_INFO, currentPlayer.Deck.Cards.Count, currentPlayer.AllCards.Count, currentPlayer.Discard.Cards.Count);
    }
    public new static BottomBarBattle Create() {
        return Prefab<BottomBarBattle>.CreatePrefab(Sprites.PREFAB_UI_PATH);
    }
    void OnDestroy() {
        BattleApp.Instance.NextTurnBegun -= Instance_NextTurnBegun;
        BattleApp.Instance.TimeUpdated -= Instance_TimeUpdated;
    }
    public Image CurrentCharacterSprite;
    public Text DeckInfo;
    public Text NumActions;
}
