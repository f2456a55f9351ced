/*
 * Hosts a card choice that a CardConfirmationController customises. The controller supplies the
 * selection widget, titles, an optional extra-info object, closability and the messages, and the
 * dialog reports card hover, selection and confirmation back to it. Show instantiates the prefab
 * and slides its background up. Start then wires everything, hands the dialog to the controller
 * with Attach and calls the controller's Start. A confirmed card goes through BeforeConfirmation
 * and then AfterConfirmation, and the two known failures become an error sound and a single-column
 * message.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SelectAndConfirmDialog : MonoBehaviour
{
    public GameObject Background;
    public Text Title;
    public Text Info;
    public Text Subtitle;
    public Button CloseButton;
    public GameObject ExtraInfoAnchor;
    public GameObject SelectionWidgetAnchor;

    //Multi Column
    public Text ToText;
    public Text CardInfoText;
    public Text NextLevelCardInfoText;

    //Single Column
    public Text SingleColumnInfoText;

    /// <summary>
    /// Created in Start and kept as the first sibling so it sits behind the rest of the dialog; its
    /// dismissal closes the dialog only when the controller allows closing.
    /// </summary>
    protected Shade Shade;
    public delegate void OnDismissHandler();
    public event OnDismissHandler Dismissed;

    public CardSelectionWidget SelectionWidget;
    public GameObject SubSection;
    public Button ConfirmationButton;
    public Text ConfirmationText;

    /// <summary>
    /// The card whose view is marked selected; it is null until a card is chosen and again after
    /// DeselectCurrentCard.
    /// </summary>
    public AbilityData SelectedCard;
    public CardConfirmationController ConfirmationController;
    private bool _isDismissed;

    void Start()
    {
        CardInfoText.text = string.Empty;
        NextLevelCardInfoText.text = string.Empty;
        ToText.gameObject.SetActive(false);

        Shade = Prefab<Shade>.Create();
        Shade.Parent(this.gameObject);
        Shade.gameObject.transform.SetAsFirstSibling();

        // The widget object comes from the controller; here it is only placed at the anchor and
        // reparented under SubSection, taking that section's rotation.
        SelectionWidget = ConfirmationController.CardSelectionWidgetProvider;
        SelectionWidget.MoveToPosition(SelectionWidgetAnchor);
        SelectionWidget.Parent(SubSection);
        SelectionWidget.gameObject.transform.rotation = SubSection.gameObject.transform.rotation;

        // Removing before adding keeps each handler attached only once, even if these
        // subscriptions were already made.
        Shade.Dismissed -= Shade_Dismissed;
        SelectionWidget.CardSelected -= SelectionWidget_CardSelected;
        SelectionWidget.PointerEntered -= SelectionWidget_PointerEntered;

        if (ConfirmationController.IsClosable)
        {
            Shade.Dismissed += Shade_Dismissed;
        }

        SelectionWidget.CardSelected += SelectionWidget_CardSelected;
        SelectionWidget.PointerEntered += SelectionWidget_PointerEntered;

        Title.text = ConfirmationController.Title;
        Subtitle.text = ConfirmationController.Subtitle;
        Info.text = ConfirmationController.TopInfoText;

        ShowSingleColumn(false);

        var digitGo = ConfirmationController.ExtraInfoProvider;
        if (digitGo != null)
        {
            // The extra-info object moves under the background, so it slides with it in Show and
            // Dismiss.
            digitGo.Parent(Background.gameObject);
            digitGo.MoveToPosition(ExtraInfoAnchor);
        }

        if(ConfirmationController.IsClosable)
        {
        CloseButton.onClick.RemoveAllListeners();
        CloseButton.onClick.AddListener(() =>
        {
            Dismiss();
        });
        }
        else
        { 
            // A dialog that cannot be closed hides its close button and also ignores shade
            // dismissal.
            CloseButton.gameObject.SetActive(false);
    }

        ConfirmationButton.onClick.AddListener(() =>
        {
            // Either failure exception leaves the dialog open with an error message and skips
            // AfterSliderCompleted; other exceptions are not caught here.
            try
            {
                ConfirmationController.BeforeConfirmation(SelectedCard);
                ConfirmationController.AfterConfirmation(SelectedCard);
            }
            catch (NotEnoughGoldException)
            {
                FMODUnity.RuntimeManager.PlayOneShot(Sounds.ERROR);
                ShowSingleColumnInfoText(Strings.NOT_ENOUGH_GOLD);
                return;
            }
            catch (CardIsMaxedException)
            {
                FMODUnity.RuntimeManager.PlayOneShot(Sounds.ERROR);
                ShowSingleColumnInfoText(string.Format(Strings.CARD_LEVEL_MAXED));
                return;
            }

            ConfirmationController.AfterSliderCompleted();
        });

        // The confirm button and its text stay hidden until a card is selected.
        ConfirmationButton.gameObject.SetActive(false);
        ConfirmationText.gameObject.SetActive(false);

        // Attach comes before the controller's Start, so the controller can already reach this
        // dialog when it starts.
        ConfirmationController.Attach(this);

        ConfirmationController.Start();

        // Paired with the PopState in Dismiss's completion callback.
        Singleton<InputManager>.Instance.PushState(new NoopState());
    }

    /// <summary>
    /// Unhooks the three handlers that Start subscribed.
    /// </summary>
    public void OnDestroy()
    {
        Shade.Dismissed -= Shade_Dismissed;
        SelectionWidget.CardSelected -= SelectionWidget_CardSelected;
        SelectionWidget.PointerEntered -= SelectionWidget_PointerEntered;
    }

    private void SelectionWidget_PointerEntered(AbilityData data)
    {
        ConfirmationController.PointerEnter(data);
    }

    public void ShowSingleColumn(bool shouldShow)
    {
        SingleColumnInfoText.gameObject.SetActive(shouldShow);
    }

    public void ShowMultiColumn(bool shouldShow)
    {
        ToText.gameObject.SetActive(shouldShow);
        CardInfoText.gameObject.SetActive(shouldShow);
        NextLevelCardInfoText.gameObject.SetActive(shouldShow);
    }

    /// <summary>
    /// The single-column and multi-column areas are exclusive: each of these two methods turns the
    /// other area off before filling its own.
    /// </summary>
    public void ShowSingleColumnInfoText(string message)
    {
        ShowMultiColumn(false);
        ShowSingleColumn(true);

        SingleColumnInfoText.text = message;
    }

    public void ShowMultiColumnText(string left, string right)
    {
        ShowMultiColumn(true);
        ShowSingleColumn(false);

        CardInfoText.text = left;
        NextLevelCardInfoText.text = right;
    }

    void SelectionWidget_CardSelected(AbilityData data)
    {
        // Only one card view is selected at a time; the previous one is cleared before the new
        // data is stored.
        if (SelectedCard != null)
        {
            SelectedCard.View.IsSelected = false;
        }

        SelectedCard = data;

        ConfirmationButton.gameObject.SetActive(true);
        ConfirmationText.gameObject.SetActive(true);
        // Read after SelectedCard is assigned, so the controller builds the message for the new
        // card.
        ConfirmationText.text = ConfirmationMessage;
        data.View.IsSelected = true;
        this.ConfirmationButton.enabled = true;
        ConfirmationController.AfterCardSelected(data);
    }

    public void DeselectCurrentCard()
    {
        if (SelectedCard != null)
        {
            SelectedCard.View.IsSelected = false;
        }

        ConfirmationButton.gameObject.SetActive(false);
        ConfirmationText.gameObject.SetActive(false);
        ConfirmationText.text = string.Empty;
        SelectedCard = null;

        ClearInfo();
    }

    public void ClearInfo()
    {
        NextLevelCardInfoText.text = string.Empty;
        CardInfoText.text = string.Empty;
    }

    /// <summary>
    /// Subclasses can override this to replace the controller's message.
    /// </summary>
    protected virtual string ConfirmationMessage
    {
        get
        {
            return ConfirmationController.ConfirmationMessage(SelectedCard);
        }
    }

    private void Shade_Dismissed()
    {
        Dismiss();
    }

    /// <summary>
    /// Destroy, app notification, Dismissed event and input-state pop all wait until the slide-out
    /// ends; a second call during the slide-out does nothing.
    /// </summary>
    public void Dismiss()
    {
        if (_isDismissed)
        {
            return;
        }
        _isDismissed = true;
        // Reverses Show's 0.3 s slide, moving the background back to y -1000.
        Background.transform.DOMoveY(-1000, 0.3f).OnComplete(() =>
        {
            Destroy(this.gameObject);
            BattleApp.Instance.DismissUpgradeDialog();
            if (Dismissed != null)
            {
                Dismissed();
            }

            Singleton<InputManager>.Instance.PopState();
        });
    }

    /// <summary>
    /// Opens the dialog without a controller; the caller must assign ConfirmationController before
    /// Start runs, because Start reads it at once.
    /// </summary>
    public static SelectAndConfirmDialog Show()
    {
        var dialog = Prefab<SelectAndConfirmDialog>.Component("chooseUpgradeDialog");
        // The background starts 1000 units below and slides to y 0 over 0.3 s.
        dialog.Background.transform.position = new Vector3(0, -1000, -50);
        dialog.Background.transform.DOMoveY(0, 0.3f);
        Ui.MoveToModal(dialog.gameObject, 0);

        return dialog;
    }

    public static SelectAndConfirmDialog Show(CardConfirmationController controller)
    {
        var dialog = Prefab<SelectAndConfirmDialog>.Component("chooseUpgradeDialog");
        dialog.ConfirmationController = controller;
        dialog.Background.transform.position = new Vector3(0, -1000, -50);
        dialog.Background.transform.DOMoveY(0, 0.3f);
        Ui.MoveToModal(dialog.gameObject, 0);

        return dialog;
    }
}
