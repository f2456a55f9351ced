/*
 * Configures the card confirmation flow for levelling up. The player picks one card from the deck
 * and sees its current and next-level text. Confirming raises that card's level by one. A card
 * already at the maximum level gets the reject colour and a maxed message, and BeforeConfirmation
 * throws for it.
 */
using UnityEngine.UI;

public class LevelUpDialogController : CardConfirmationController
{
    private int _newLevel = 0;

    public LevelUpDialogController(int newLevel) : base()
    {
        _newLevel = newLevel;
    }

    public override string ConfirmationMessage(AbilityData selectedCard)
    {
        if (selectedCard.Level < Stats.MAX_CARD_LEVEL) {
            // Fills in the card's title and the gold cost for its current level.
            return string.Format(Strings.LEVEL_UP_CONFIRM_UPGRADE, selectedCard.Title, Stats.GoldCostForCardLevel(selectedCard.Level));
        }
        return string.Format(Strings.CARD_LEVEL_MAXED);
    }

    public override void AfterConfirmation(AbilityData upgradedCard)
    {
        UpgradeSelectedCard();
        View.Dismiss();
    }

    public override void Start()
    {
        View.ShowSingleColumn(false);
        View.ShowMultiColumn(true);
    }

    public override string Title => Strings.LEVEL_UP_DIALOG_TITLE;

    /// <summary>
    /// Each gain is the difference between two consecutive levels; for new level 5, the HP shown is
    /// base HP at 5 minus base HP at 4, and the same goes for stamina.
    /// </summary>
    public override string TopInfoText => string.Format(Strings.LEVEL_UP_INFO, _newLevel, Stats.BaseHeroHpForLevel(_newLevel) - Stats.BaseHeroHpForLevel(_newLevel - 1), Stats.BaseHeroStaminaForLevel(_newLevel) - Stats.BaseHeroStaminaForLevel(_newLevel - 1));

    public override void AfterCardSelected(AbilityData selectedCard)
    {
       if(selectedCard.Level < Stats.MAX_CARD_LEVEL){
           View.ConfirmationButton.GetComponent<Image>().color = Colors.APPROVE;
       } else {
           View.ConfirmationButton.GetComponent<Image>().color = Colors.REJECT;
       }
    }

    public override string Subtitle => Strings.LEVEL_UP_DIALOG_SUBTITLE;

    public override CardSelectionWidget CardSelectionWidgetProvider => Prefab<DeckWidget>.Create();

    public override void BeforeConfirmation(AbilityData cardToUpgrade)
    {
        if(cardToUpgrade.Level == Stats.MAX_CARD_LEVEL){
            throw new CardIsMaxedException();
        }
    }

    private void UpgradeSelectedCard()
    {
        // The hero's card is found by the selected card's id, and both are incremented so the view
        // copy and the hero's card stay at the same level.
        var cardToUpgrade = Session.Instance.Hero.FindCardById(View.SelectedCard.Id);
        View.SelectedCard.Level++;
        cardToUpgrade.Level++;
    }

    public override void PointerEnter(AbilityData highlightedCard)
    {
        View.ShowMultiColumnText(highlightedCard.Description, highlightedCard.NextLevelDescription);
        if(highlightedCard.Level == Stats.MAX_CARD_LEVEL){
            View.ShowMultiColumn(false);
        }
    }

    public override bool IsClosable => false;
}
