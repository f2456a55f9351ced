/*
 * Lays out the unlockable cards of each hero class as a grid of locked icons, lets the player
 * select one to see a large preview, and buys the selection with gems. Each icon raises
 * AbilityReady once its card exists; the dialog then subscribes to that card's clicks.
 * Card_Clicked swaps the preview and calls Sync. Sync shows the purchase button only for a
 * still-locked selection and refreshes the gem count. A purchase updates persistent data and the
 * icon, then syncs again.
 */
using FMODUnity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UnlockablesDialog : MonoBehaviour
{
    public Button CloseButton;
    public Button PurchaseButton;

    public Text CostText;
    public Text PlayerGemsText;

    public Button RibbonAbilities;
    public Button RibbonHeroes;

    public GameObject SelectedCardAnchor;

    /// <summary>
    /// The icon card currently selected; its parent carries the LockedAbility that the purchase and
    /// Sync read.
    /// </summary>
    private AbilityCard _selectedLockedAbility;
    /// <summary>
    /// Large preview of the selection, destroyed and replaced on each new selection.
    /// </summary>
    private AbilityCard _selectedAbility;

    /// <summary>
    /// Every created icon, in creation order; the first is auto-selected when ready, and OnDestroy
    /// unhooks them all.
    /// </summary>
    private readonly List<LockedAbility> _lockedAbilities = new List<LockedAbility>();

    private void Awake()
    {
        CloseButton.onClick.AddListener(() =>
        {
            Destroy(gameObject);
        });

        PurchaseButton.onClick.AddListener(() =>
        {
            PurchasedSelected();
        });

        // x starts at -200 and steps by 100; on reaching 200 it wraps to -200 and y grows by 100,
        // so each row holds four icons at x = -200, -100, 0 and 100.
        var x = -200f;
        var y = 0f;

        foreach (HeroClass heroClass in EnumUtil.GetValues<HeroClass>())
        {
            foreach (string identifier in GameData.Instance.UnlockableCardsForClass[heroClass])
            {
                var prefab = Prefab<LockedAbility>.CreateWithParent(gameObject);

                prefab.Data = AbilityFactory.AbilityWithName(identifier);
                prefab.transform.position = new Vector3(x, y, -50);
                prefab.AbilityReady += LockedAbilityView_AbilityReady;

                _lockedAbilities.Add(prefab);

                // Cards already owned are unlocked while the grid is built, passing true where a
                // purchase passes false.
                if (Singleton<PersistentData>.Instance.UnlockedCards.Contains(prefab.Data.Identifier))
                {
                    prefab.Unlock(true);
                }

                x += 100;

                if (x >= 200)
                {
                    x = -200;
                    y += 100;
                }
            }
        }

    }

    private void Start()
    {
        Sync();
    }

    /// <summary>
    /// Unlocks the row, subtracts GEM_UNLOCK_COST and saves the identifier. With fewer gems than
    /// that, an error sound and a rejection message play and nothing is spent.
    /// </summary>
    private void PurchasedSelected()
    {
        if (Singleton<PersistentData>.Instance.Gems < Data.GEM_UNLOCK_COST)
        {
            RuntimeManager.PlayOneShot(Sounds.ERROR);
            Ui.ShowSct(gameObject, Colors.REJECT, Strings.NOT_ENOUGH_GEMS);
            return;
        }

        // The LockedAbility is found on the parent transform of the selected card.
        var lockedAbility = _selectedLockedAbility.gameObject.transform.parent.GetComponent<LockedAbility>();

        lockedAbility.Unlock(false);

        Singleton<PersistentData>.Instance.UpdateGems(-Data.GEM_UNLOCK_COST);

        // The identifier saved is taken from the LockedAbility's icon data.
        Singleton<PersistentData>.Instance.UnlockedCards.Add(lockedAbility.AbilityIcon.Data.Identifier);
        Singleton<PersistentData>.Instance.Save();

        Sync();
    }

    private void LockedAbilityView_AbilityReady(AbilityCard card)
    {
        // Removing before adding keeps a single subscription if AbilityReady fires more than once
        // for the same card.
        card.Clicked -= Card_Clicked;
        card.Clicked += Card_Clicked;

        // Only the first icon in the list triggers auto-selection, so the dialog opens with that
        // card previewed.
        if (card == _lockedAbilities[0].AbilityIcon)
        {
            Card_Clicked(card, card.Data);
        }
    }

    private void Sync()
    {
        PurchaseButton.gameObject.SetActive(_selectedLockedAbility.gameObject.transform.parent.GetComponent<LockedAbility>().IsLocked);
        PlayerGemsText.text = Singleton<PersistentData>.Instance.Gems.ToString();
    }

    private void Card_Clicked(AbilityCard card, AbilityData data)
    {
        // Deselects the previous card and destroys its preview; both fields are always set
        // together further down this method.
        if (_selectedLockedAbility != null)
        {
            _selectedLockedAbility.IsSelected = false;
            Destroy(_selectedAbility.gameObject);
        }

        RuntimeManager.PlayOneShot(Sounds.BUTTON_CLICK);

        _selectedLockedAbility = card;
        card.IsSelected = true;

        Sync();

        _selectedAbility = Ui.ShowAbilityView(card.Data);
        _selectedAbility.Parent(gameObject);
        // The preview is scaled to 80% and placed above SelectedCardAnchor.
        _selectedAbility.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        _selectedAbility.MoveAbovePosition(SelectedCardAnchor);
    }

    private void OnDestroy()
    {
        foreach (LockedAbility la in _lockedAbilities)
        {
            la.AbilityIcon.Clicked -= Card_Clicked;
        }
    }
}
