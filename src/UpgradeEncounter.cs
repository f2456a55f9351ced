/*
 * Runs the blacksmith encounter. Begin shows the encounter card and, after a second, opens the
 * deck view with a gold price sticker on each upgradeable card. Tapping a card that can be
 * upgraded, is below max level and is affordable opens a CardActionController dialog with the cost
 * on its button, plus an upgrade message. Confirming charges the gold and raises the level of the
 * hero's card with that id. Cancelling the deck view removes the stickers and ends the encounter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using FMODUnity;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class UpgradeEncounter : EncounterCard
{
    /// <summary>
    /// The card tapped last, read by the confirm handler and cleared after the upgrade.
    /// </summary>
    [NonSerialized] AbilityCard _selectedCard;
    [NonSerialized] CardActionController _actionController;
    [NonSerialized] ShowDeckView _showDeckView;
    [NonSerialized] UpgradeMessage _upgradeMessage;

	public UpgradeEncounter()
	{
        Title = Strings.ENCOUNTER_BLACKSMITH;
        SpritePath = Sprites.ENCOUNTER_BLACKSMITH;
		EncounterAction = Strings.ENCOUNTER_BLACKSMITH_ACTION;
        ColorSplash = Colors.COLOR_SPLASH_SHADOW;
	}

    public override void Begin()
    {
        // The controller starts with the plain label; each tap replaces it with one that includes
        // the cost.
        _actionController = new CardActionController(Strings.ACTION_UPGRADE);
        // The bottom bar stays disabled until Finish enables it again.
        Singleton<BottomBarManager>.Instance.Disable(true);

        BattleApp.Instance.BeginEncounter(this);
        View = SimpleIconCardView.Create().AddChoiceCapability();
        View.Attach(this);

        View.MoveAbovePosition(BattleApp.Instance.CurrentEncounterDeck.TopCard);
        View.Flip();

        BattleApp.Instance.StartCoroutine(StartBegin());

        // The controller events are attached once per Begin and are not detached in Finish.
        _actionController.ActionTaken += _actionController_ActionTaken;
        _actionController.Canceled += _actionController_Canceled;
    }

    /// <summary>
    /// Cancelling the dialog hides the message and restores scrolling, leaving the deck view open
    /// for another pick.
    /// </summary>
    void _actionController_Canceled ()
    {
        _upgradeMessage.Fade(false);
        _showDeckView.IsScrollEnabled = true;
    }

    /// <summary>
    /// Charges the cost for the card's current level before raising it. For example, a level 1 card
    /// costs GoldCostForCardLevel(1) and becomes level 2.
    /// </summary>
    void _actionController_ActionTaken ()
    {
        _actionController.ActionDialog.Dismiss();

        _showDeckView.IsScrollEnabled = true;
        BattleApp.Instance.UpdateGold(-1 * Stats.GoldCostForCardLevel(_selectedCard.Data.Level));
        // The level change is made on the hero's own card found by id, not on the tapped view's
        // data.
        var foundCard = Singleton<Session>.Instance.Hero.FindCardById(_selectedCard.Data.Id);
        foundCard.Level++;

        RuntimeManager.PlayOneShot(Sounds.ANVIL, Vector3.zero);
        _selectedCard = null;
    }

    /// <summary>
    /// After a one second wait, swaps the bottom bar for the blacksmith deck view and marks every
    /// upgradeable card with a price sticker.
    /// </summary>
    IEnumerator StartBegin()
    {
        yield return new WaitForSeconds(1.0f);
        Singleton<BottomBarManager>.Instance.AnimateDismiss();
        _showDeckView = BattleApp.Instance.TransitionToDeckView(Strings.ACTION_DIALOG_BLACKSMITH_TITLE, Strings.ACTION_DIALOG_BLACKSMITH_INFO_NOSUB);
        // Handlers are removed before being added, so they are never attached twice to the same
        // view.
        _showDeckView.Canceled -= DeckView_Canceled;
        _showDeckView.CardTapped -= DeckView_CardTapped;
        _showDeckView.Canceled += DeckView_Canceled;
        _showDeckView.CardTapped += DeckView_CardTapped;
    
        _showDeckView.ApplyToEachCard((card) =>
            {
                if(card.Data.CanBeUpgraded)
                {
                    var goldPriceSticker = PriceSticker.Create(card.Data, card.gameObject.transform.position);
                    goldPriceSticker.gameObject.transform.SetParent(card.gameObject.transform);
                    goldPriceSticker.gameObject.transform.localPosition = Vector3.zero;
                    // The sticker sits 55 right and 54 down from the card's origin, at 1.5 times
                    // scale.
                    goldPriceSticker.gameObject.transform.localPosition += new Vector3(55, -54, 0);
                    goldPriceSticker.gameObject.transform.localScale = new Vector3(1.5f, 1.5f, 1.0f);
                }
            });
    }

    /// <summary>
    /// Refuses a card that cannot be upgraded, is at MAX_CARD_LEVEL or costs more than the
    /// session's gold. Each refusal plays an error sound, shows floating text and returns.
    /// </summary>
    void DeckView_CardTapped (AbilityCard card)
    {
        if (!(card.Data.CanBeUpgraded))
        {
            RuntimeManager.PlayOneShot(Sounds.ERROR, new Vector3());
            Ui.ShowSct(card.gameObject, Colors.REJECT, Strings.CANT_UPGRADE);
            return;
        }

        if (card.Data.Level == Stats.MAX_CARD_LEVEL)
        {
            RuntimeManager.PlayOneShot(Sounds.ERROR, new Vector3());
            Ui.ShowSct(new Vector3(0, card.gameObject.transform.position.y, card.gameObject.transform.position.z), Colors.REJECT, Strings.CARD_LEVEL_MAXED);
            return;
        }

        // Equal gold is enough, because the check is greater-or-equal.
        var canAffordUpgrade = Singleton<Session>.Instance.Gold >= Stats.GoldCostForCardLevel(card.Data.Level);
        if (!canAffordUpgrade)
        {
            RuntimeManager.PlayOneShot(Sounds.ERROR, new Vector3());
            Ui.ShowSct(new Vector3(0, card.gameObject.transform.position.y, card.gameObject.transform.position.z), Colors.REJECT, Strings.NOT_ENOUGH_GOLD);
            return;
        }

        // Scrolling stays off while a card is selected, until the cancel or action handler turns
        // it back on; a refused card leaves it on.
        _showDeckView.IsScrollEnabled = false;
        // Set before Select, because CardActionController reads the label only when it creates the
        // dialog.
        _actionController.UpdateActionButtonText(Strings.ACTION_UPGRADE + "\n" + Stats.GoldCostForCardLevel(card.Data.Level) + "$");
        _selectedCard = card;
        // Select opens the dialog, which the upgrade message below is parented to.
        _actionController.Select(card, 0, card.gameObject.transform.position, _showDeckView.gameObject);

        _upgradeMessage = UpgradeMessage.DisplayWithAbility(card.Data);
        _upgradeMessage.gameObject.transform.SetParent(_actionController.ActionDialog.gameObject.transform);
        _upgradeMessage.gameObject.transform.localPosition = Vector3.zero;
        // The message is placed 60 right and 350 down from the dialog's origin.
        _upgradeMessage.gameObject.transform.localPosition += new Vector3(60, -350, 0);
        _upgradeMessage.Fade(true);
    }

    /// <summary>
    /// Cancelling the deck view, not the dialog, ends the whole encounter.
    /// </summary>
    void DeckView_Canceled()
    {
        Finish();
    }

    void Finish()
    {
        Singleton<BottomBarManager>.Instance.Disable(false);

        _showDeckView.ApplyToEachCard(card =>
        {
            // Stickers are found by their object name under each card, so only children with
            // PriceSticker.GAMEOBJECT_NAME are removed.
            var sticker = card.gameObject.transform.Find(PriceSticker.GAMEOBJECT_NAME);
            if(sticker != null && sticker.gameObject)
            {
                UnityEngine.Object.Destroy(sticker.gameObject);
            }
        });

        // Detaches the deck view handlers before the encounter ends, so later taps no longer reach
        // it.
        _showDeckView.Canceled -= DeckView_Canceled;
        _showDeckView.CardTapped -= DeckView_CardTapped;
        View.Dismiss();

        BattleApp.Instance.FinishCurrentEncounter();
    }
}
