/*
 * Encounter deck pile. Its count text is hidden, and the top card shows its back, dressed with the
 * current biome's sprite and overlay color.
 */
using UnityEngine;
using UnityEngine.UI;

public class EncounterDeckView : DeckView<EncounterCard> {

  public static readonly string GAMEOBJECT_NAME = "@encounter_deck_view";

  public Text CardsRemainingText;

  void Awake() {
    name = GAMEOBJECT_NAME;
    CardsRemainingText.gameObject.SetActive(false);
  }

  protected override void DecorateTopCard() {
    SimpleIconCardView simpleCard = TopCard.GetComponent<SimpleIconCardView>();
    // The card back is recomputed from the session's current biome each time the top card is
    // decorated.
    simpleCard.BackIcon.sprite = Resources.Load<Sprite>(Singleton<Session>.Instance.CurrentBiome.SpriteName);
    simpleCard.BackColorSplash.color = Singleton<Session>.Instance.CurrentBiome.OverlayColor;
    simpleCard.ShowCardBack(true);
  }

}
