/*
 * A modal dialog in which the player picks one ability from a row of cards and confirms it. Show
 * sets Abilities and moves the dialog to the modal layer. Start fades in the shade, adds one card
 * per ability and wires the confirm button. Clicking a card enlarges it, shrinks the previous
 * choice, shows the card's tooltip and reveals the confirm button. Confirming raises
 * RechargeConfirmed with the chosen ability and plays a sound, but leaves the dialog open. Dismiss
 * closes it and clears the tooltip.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using FMODUnity;

public class RestoreChargesDialog : MonoBehaviour
{
    public delegate void OnRechargeConfirmHandler(AbilityData restoredAbility);
    public event OnRechargeConfirmHandler RechargeConfirmed;

    public Shade Shade;
    public Button ConfirmButton;
    public GameObject CardsContainer;
    private AbilityCard _selectedAbility;

    /// <summary>
    /// Cards sit at 0.7 scale and grow to 0.8 when selected, animated over 0.35 s either way.
    /// </summary>
    private readonly float DEFAULT_SCALE = 0.7f;
    private readonly float SELECTED_SCALE = 0.8f;

    public List<AbilityData> Abilities;

    private void Start()
    {
        // The confirm button stays hidden until a card is clicked, so OnConfirm only runs once a
        // selection exists.
        ConfirmButton.gameObject.SetActive(false);
        Shade.FadeIn();
        RenderCards();

        ConfirmButton.onClick.AddListener(() => { OnConfirm(); });
    }

    private void OnConfirm()
    {
        if (RechargeConfirmed != null)
        {
            RechargeConfirmed(_selectedAbility.Data);
        }

        RuntimeManager.PlayOneShot(Sounds.COMBAT_MEDITATE);
    }

    private void RenderCards()
    {
        foreach (var card in Abilities)
        {
            var view = Ui.ShowAbilityView(card);
            view.transform.localScale = new Vector3(DEFAULT_SCALE, DEFAULT_SCALE, 1);
            view.gameObject.Parent(CardsContainer);
            view.Clicked += View_Clicked;
        }
    }

    private void View_Clicked(AbilityCard card, AbilityData data)
    {
        // The previous choice shrinks back before the new one grows. Clicking the same card again
        // shrinks it and then grows it back to the selected scale.
        if (_selectedAbility != null)
        {
            _selectedAbility.transform.DOScale(DEFAULT_SCALE, 0.35f);
            Singleton<TooltipManager>.Instance.Dismiss();
        }

        RuntimeManager.PlayOneShot(Sounds.BUTTON_CLICK);
        _selectedAbility = card;
        _selectedAbility.transform.DOScale(SELECTED_SCALE, 0.35f);
        Singleton<TooltipManager>.Instance.Show(data.Title, data.Description);
        ConfirmButton.gameObject.SetActive(true);
    }

    public static RestoreChargesDialog Show(List<AbilityData> abilities)
    {
        var view = Prefab<RestoreChargesDialog>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        view.Abilities = abilities;

        Ui.MoveToModal(view.gameObject);

        return view;
    }

    public void Dismiss()
    {
        Singleton<TooltipManager>.Instance.Dismiss();
        Destroy(gameObject);
    }
}
