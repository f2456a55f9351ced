/*
 * Builds the hero's deck display as a grid of small card views. Show delegates to Sync, which
 * destroys the previous views, then walks the session hero's card list and creates one view per
 * card. A card is skipped when it has the same level and title as the card just before it, so only
 * adjacent duplicates collapse. Cards are placed seven to a row.
 */
using UnityEngine;

public class DeckWidget : CardSelectionWidget {

  private readonly int CARDS_PER_ROW = 7;

  private readonly int HORIZONTAL_SPACE_BETWEEN_CARDS = 65;

  private readonly int ROW_HEIGHT = 65;

  public override void Show() {
    Sync();
  }

  public void Sync() {
    float x = 0;
    int row = 0;

    AbilityData lastCard = null;

    foreach (AbilityCard card in this._cards) {
      Destroy(card.gameObject);
    }

    this._cards.Clear();

    foreach (AbilityData data in Singleton<Session>.Instance.Hero.AllCards) {
      // Only the previous card is compared, so equal cards that are not next to each other in the
      // list still each get a view.
      if (lastCard != null && data.Level == lastCard.Level && data.Title.Equals(lastCard.Title)) {
        continue;
      }

      AbilityData abilityCopy = data.Copy();
      abilityCopy.Id = data.Id;

      AbilityCard card = Ui.ShowAbilityView(abilityCopy);
      // DepthDependentShadow's Update would otherwise rescale the card every frame and override
      // the 0.2 scale set below.
      Destroy(card.gameObject.GetComponent<DepthDependentShadow>());
      card.UseSimpleView();
      card.transform.position = gameObject.transform.position;
      card.transform.position -= new Vector3(0, 0, 5);

      card.Attach(abilityCopy);

      card.transform.localScale = new Vector3(0.2f, 0.2f, 1);

      abilityCopy.View.gameObject.Parent(gameObject);

      // Removing each handler before adding it keeps exactly one subscription per event.
      card.PointerEntered -= View_PointerEntered;
      card.PointerExited -= View_PointerExited;
      card.Clicked -= View_Clicked;
      card.PointerEntered += View_PointerEntered;
      card.PointerExited += View_PointerExited;
      card.Clicked += View_Clicked;

      // With 65 units of spacing and 7 cards per row, the eighth card gets x = 0 and row = 1, so
      // its offset is (0, -65, -1).
      card.transform.position += new Vector3(x * HORIZONTAL_SPACE_BETWEEN_CARDS, row * -ROW_HEIGHT, -1);

      var smallLevel = Ui.ShowSmallAbilityView(abilityCopy);
      smallLevel.Parent(card);
      smallLevel.MoveToPosition(card.gameObject);

      x++;
      if (x % CARDS_PER_ROW == 0) {
        row++;
        x = 0;
      }

      this._cards.Add(card);
      lastCard = data;
    }
  }

}
