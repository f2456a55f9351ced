/*
 * Shows the hero chosen on the main menu as a modal dialog, with its description, a row for each
 * unlockable ability and confirm, cancel and comic buttons. Show creates and raises the dialog,
 * and the caller must set SelectedHero before Start runs, because Start reads it and casts its
 * Data to Hero. Confirm queues a table clear and a move to the game scene, then records the hero
 * class in the session. Cancel raises Canceled instead. Both paths end in Dismiss, which animates
 * the dialog away and destroys it when the confirm button's tween completes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ConfirmHeroDialog : MonoBehaviour
{
	/// <summary>
	/// Fades in during Start and fades out during Dismiss.
	/// </summary>
	public Shade Shade;
	public GameObject CardAnchor;
	public Text Flavor;
	public Button ConfirmButton;
	public Button CancelButton;
	public GameObject AbilityContainer;
	public GameObject UnlockCardText;
	public Button ComicButton;
	
	public delegate void OnCancelHandler();
	public event OnCancelHandler Canceled;
	
	public delegate void OnConfirmedHandler();
	public event OnConfirmedHandler Confirmed;
	
	/// <summary>
	/// Both are replaced each time an ability icon is clicked, so they only track the most recent
	/// unlock dialog and card.
	/// </summary>
	private UnlockCardDialog _unlockableCardDialog;
	private AbilityCard _currentUnlockableCard;
	/// <summary>
	/// Must be assigned before Start; a null value or Data that is not a Hero fails there.
	/// </summary>
	public UnitView SelectedHero;

	void Start ()
	{
		Shade.FadeIn ();
		ConfirmButton.onClick.AddListener (() => {
			// Each button has its own debounce key, so pressing one button does not suppress the
			// others.
			Singleton <DebounceHelper>.Instance.Debounce ("confirm_hero_continue", () => {
				Confirm ();
			});
		});
		
		CancelButton.onClick.AddListener (() => {
			Singleton <DebounceHelper>.Instance.Debounce ("confirm_hero_cancel", () => {
				// Shows the gem overlay again, because Start may have hidden it for the gems tip.
				GemOverlayView.Show ();
				Cancel ();
			});
		});
		
		ComicButton.onClick.AddListener (() => {
			Singleton <DebounceHelper>.Instance.Debounce ("comic_button", () => {
				ComicView.Create ()
					.Show ();
			});
		});
		
	    SelectedHero.gameObject.LocalZ (-65);

		Flavor.text = SelectedHero.Data.Description;
		
		// The comic button stays visible only for the necromancer class.
		if ((SelectedHero.Data as Hero).HeroClass != HeroClass.necromancer) {
			ComicButton.gameObject.SetActive (false);
		}
		
		ShowAbilityUnlockStatus ();

        // The gems tip shows once, and only after the player owns at least one gem. It runs after
        // ShowAbilityUnlockStatus so the container is already filled, since the arrow targets the
        // container's second child (GetChild(1)).
        if (!Singleton<PersistentData>.Instance.HasShownGemsTip && Singleton<PersistentData>.Instance.Gems > 0)
        {
            GemOverlayView.Instance.Hide();

            Timeline.Instance.QueueAction(
                new ShowSpeechTask(Strings.HINT_SPENDING_GEMS_TITLE_NOSUB, Strings.HINT_SPENDING_GEMS_NOSUB0,
                    AbilityContainer.gameObject, AbilityContainer.gameObject.transform.GetChild(1).gameObject, "bouncingArrow"));

            // The handler unsubscribes itself, so it runs for the first completed speech only.
            Singleton<SpeechManager>.Instance.Completed += FinishedShowingGemsTip;
        }
	}
	
    private void FinishedShowingGemsTip()
    {
        Singleton<SpeechManager>.Instance.Completed -= FinishedShowingGemsTip;

        // Saving the flag right away stops the tip from showing again in later sessions.
        Singleton<PersistentData>.Instance.HasShownGemsTip = true; Singleton<PersistentData>.Instance.Save();

        GemOverlayView.Show();
    }

	private void ShowAbilityUnlockStatus ()
	{
		var hero = SelectedHero.Data as Hero;
		
		foreach (var unlockable in hero.UnlockableCards) {
			var ability = AbilityFactory.AbilityWithName (unlockable);

			var row = UnlockAbilityRow.Show (ability);
			row.transform.localPosition = Vector3.zero;
			// The clicked row is found through the selected button's parent rather than the loop
			// variable. The call to Continue moves the gems tip along if it is showing.
			row.IconButton.onClick.AddListener (() => {
                Singleton<SpeechManager>.Instance.Continue(shouldForceContinue: false);

				var btn = EventSystem.current.currentSelectedGameObject.GetComponent <Button>();
				var highlightRow = btn.gameObject.transform.parent.gameObject.GetComponent <UnlockAbilityRow>();
				this._unlockableCardDialog = UnlockCardDialog.Show ();

				this._currentUnlockableCard = Ui.ShowAbilityView (highlightRow.Data);
				this._currentUnlockableCard.Parent (this._unlockableCardDialog.gameObject);

				this._unlockableCardDialog.UnlockController.Select (
					this._currentUnlockableCard
				    ,0
                    ,this._currentUnlockableCard.transform.position
				    ,this.gameObject

				);
				
				// Each click subscribes to a new dialog's controller, so every unlock it reports
				// triggers the card-unlocked speech.
				this._unlockableCardDialog.UnlockController.ActionTaken += () => {
					OnCardUnlocked ();
				};
			});
			
			row.Parent (AbilityContainer.gameObject);
			row.gameObject.transform.localPosition = Vector3.zero;
		}
	    
	}

    private void OnCardUnlocked()
    {
        // Notify player that they can now use this card
        Singleton<SpeechManager>.Instance.Show(new SpeechMessage(
            Strings.CARD_UNLOCKED_TITLE,
            Strings.CARD_UNLOCKED_DESCRIPTION,
            null,
            null,
            true));
    }
	
	/// <summary>
	/// Destroys the card view shown for unlocking and clears the reference to it.
	/// </summary>
	void _unlockController_Canceled ()
	{
		Destroy (this._currentUnlockableCard.gameObject);
		this._currentUnlockableCard = null;
	}
	
	private void Cancel ()
	{
		if (this.Canceled != null) {
			this.Canceled ();
		}
		this.Dismiss ();
	}

	private void Confirm ()
	{
		// Queued in order, so the menu table is cleared before the game scene loads.
		Timeline.Instance.QueueAction (
           new ClearTableTask (
               MainMenuScene.Instance.Root,
               () => { }));
		Timeline.Instance.QueueAction (new NavigateToSceneTask (Scenes.GAME_SCENE));
		
		// The session is erased only when something has subscribed to Confirmed. CurrentClass is
		// set afterwards in every case.
		if (this.Confirmed != null) {
            Singleton<Session>.Instance.Erase();
			this.Confirmed ();
		}
		Singleton<Session>.Instance.CurrentClass = (SelectedHero.Data as Hero).HeroClass;
		this.Dismiss ();
	}
	
	public static ConfirmHeroDialog Show ()
	{
		var dialog = Prefab <ConfirmHeroDialog>.CreatePrefab (Sprites.PREFAB_UI_PATH);
		
		Ui.MoveToModal (dialog.gameObject);
		
		// Moves the dialog to the last sibling so it draws above the other modal children.
		dialog.gameObject.transform.SetAsLastSibling ();
		
		return dialog;
	}

    private void Dismiss()
    {
		Shade.FadeOut ();
		
		AbilityContainer.SetActive (false);
		UnlockCardText.SetActive (false);
		ComicButton.gameObject.SetActive (false);

        // Destruction waits for this 0.5s tween. The 0.3s button slide and the 0.5s text fade
        // finish by then.
        ConfirmButton.transform.DOMoveY(ConfirmButton.GetY() - 500f, 0.5f).SetEase(Ease.InQuad).OnComplete(() =>
        {
            Destroy(gameObject);
        });

        CancelButton.transform.DOMoveY(CancelButton.GetY() - 500f, 0.3f).SetEase(Ease.InQuad);
        Flavor.DOFade(0f, 0.5f);
    }
}
