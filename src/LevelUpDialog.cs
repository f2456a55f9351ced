/*
 * A modal level-up dialog. Show spawns it in the modal layer and fades its shade in after half a
 * second. Start fills in the hero's portrait and next level number. The reward button begins a
 * reward encounter, then slides the dialog off to the left and destroys it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LevelUpDialog : MonoBehaviour
{
    public delegate void OnDismissedHandler();

    public Shade Shade;
    public Image Portrait;
    public Text ExplanationText;
    public Button ChooseRewardButton;
    private TwoChoiceView ChoiceAnchors;
    private bool _isChosen;

    void Start()
    {
        ChooseRewardButton.onClick.AddListener(() => {
            OnChooseRewardClick();
        });
        Portrait.sprite = Session.Instance.Hero.View.Portrait.sprite;
        // Shows the level the hero is reaching, so a hero at level 3 displays 4.
        ExplanationText.text = (Session.Instance.Hero.Level + 1).ToString();
        ChoiceAnchors = Prefab<TwoChoiceView>.CreatePrefab(Sprites.PREFAB_UI_PATH) ;
        ChoiceAnchors.Parent(gameObject);
    }

    public event OnDismissedHandler Dismissed;

    private void OnChooseRewardClick()
    {
        // The button stays up while the dialog slides away; a press meanwhile starts no second
        // reward.
        if (_isChosen) return;
        _isChosen = true;
        new LevelUpRewardEncounter().Begin() ;
        Dismiss();
    }

    public static LevelUpDialog Show()
    {
        var dialog = Prefab<LevelUpDialog>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        dialog.transform.localPosition = Vector3.zero;
        Ui.MoveToModal(dialog.gameObject, 0);
        dialog.Shade.SetAlpha0();

        new DelayedAction(() => {
            dialog.Shade.FadeIn();
        }, 0.5f).Start();
        return dialog;
    }

    void Dismiss()
    {
        Shade.FadeOut();
        // The dialog is destroyed only after the 0.5 second slide finishes.
        transform.DOLocalMoveX(-1500, 0.5f).OnComplete(() => {
            Destroy(gameObject);
        });
    }
}
