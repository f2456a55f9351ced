/*
 * Drives a hero power's pair of buttons. A press on the power button shows the power's description
 * and swaps in the approval button, and a press on that uses the power and shows its cooldown.
 * Attach links the power and this view both ways, so the power can call Sync to refresh the
 * cooldown label.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroPowerButton : MonoBehaviour
{
    public Button PowerButton;
    public Button ApprovalButton;
    public Text Cooldown;
    public Image Icon;
    public HeroPower Data;

    bool _isApproved;

    /// <summary>
    /// Setting this shows exactly one of the two buttons: the power button while unapproved and the
    /// approval button while approved.
    /// </summary>
    bool IsApproved {
        get => _isApproved;
        set {
            _isApproved = value;
            PowerButton.gameObject.SetActive(!_isApproved);
            ApprovalButton.gameObject.SetActive(_isApproved);
        }
    }

    public void Unapprove()
    {
        if (_isApproved) {
            IsApproved = false;
        }
    }

    void Start()
    {
        PowerButton.onClick.RemoveAllListeners();
        ApprovalButton.onClick.RemoveAllListeners();
        Cooldown.gameObject.SetActive(false);

        PowerButton.onClick.AddListener(() => {
            // A nonzero cooldown blocks the press with a message and leaves both buttons as they
            // are.
            if (Data.Cooldown.Current != 0) {
                Ui.ShowInfo("Ability not ready!");
                return;
            }
            Ui.ShowInfo(Data.Description);
            IsApproved = !_isApproved;
        });

        ApprovalButton.onClick.AddListener(() => {
            IsApproved = !_isApproved;
            Data.Use();
            Cooldown.gameObject.SetActive(true);
            Cooldown.text = Data.Cooldown.Current.ToString();
        });

        // The icon sprite is looked up by the power's lowercased type name under the card sprite
        // path.
        Icon.sprite = Resources.Load<Sprite>(Sprites.CARD_SPRITE_PATH + Data.GetType().Name.ToLower());
    }

    public void Sync()
    {
        Cooldown.text = Data.Cooldown.Current.ToString();
        if (Data.Cooldown.Current == 0) {
            Cooldown.gameObject.SetActive(false);
        }
        else {
            Cooldown.gameObject.SetActive(true);
        }
    }

    public void Attach(HeroPower power)
    {
        Data = power;
        power.View = this;
    }

    void OnDestroy()
    {
        PowerButton.onClick.RemoveAllListeners();
        ApprovalButton.onClick.RemoveAllListeners();
    }
}
