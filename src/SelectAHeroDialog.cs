/*
 * Runs a hero-picking modal. Show drops the dialog in from above and spawns one clickable portrait
 * per HeroClass value down a column. It then selects the first class by default and lays out that
 * hero's unlockable cards. Clicking a portrait changes the selection, replaces the card row and
 * slides the polaroid out and back with the new portrait. _selectedHero is the state both buttons
 * read: Continue stores its class in the session, then queues clearing the table and loading the
 * game scene, while Close only slides the dialog away without destroying it.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class SelectAHeroDialog : MonoBehaviour
{
	public Button CloseButton;
	public Button ContinueButton;
	public Text InfoText;
	public Image HeroNameSign;
	public Text HeroName;
	public Image Polaroid;
	public Image Portrait;
	public GameObject GutterAnchor;
	public GameObject UnlockableCardAnchor;
    private Hero _selectedHero;
    private List<HeroSelectionPortrait> _portraits = new List<HeroSelectionPortrait>();
    private HeroSelectionPortrait _selectedPortrait;
    private bool _isDismissed;
    private bool _isContinuing;
    private float _polaroidX;

    /// <summary>
    /// Buttons play their click on every press; the flags only keep Dismiss and Continue from
    /// running twice, and Continue waits until a hero is chosen (the reveal picks the default).
    /// </summary>
    void Start()
    {
        CloseButton.onClick.AddListener(() =>
        {
            FMODUnity.RuntimeManager.PlayOneShot(Sounds.BUTTON_CLICK);

            if (!_isDismissed)
            {
                Dismiss();
            }
        });

        ContinueButton.onClick.AddListener(() =>
        {
            FMODUnity.RuntimeManager.PlayOneShot(Sounds.BUTTON_CLICK);

            if (!_isContinuing && _selectedHero != null)
            {
                _isContinuing = true;
                Continue();
            }
        });
    }

    /// <summary>
    /// Only instantiates the prefab; nothing appears until Show is called.
    /// </summary>
    public static SelectAHeroDialog Create()
    {
        var loadedDialog = Prefab<SelectAHeroDialog>.Create();

        return loadedDialog;
    }

	public void Show()
	{
		StartCoroutine(StartShow());
	}

	IEnumerator StartShow()
	{
        // Position away initially
        Ui.MoveToModal(gameObject, 0);
        // Starts 1000 units above centre at the modal depth, then bounces down to y 0 over half a
        // second.
        this.gameObject.transform.position = new Vector3(0, 1000, Ui.MODAL_LEVEL);
        // The polaroid's resting x, read before any slide can move it.
        _polaroidX = Polaroid.gameObject.transform.position.x;
		this.gameObject.transform.DOMoveY(0, 0.5f).SetEase(Ease.OutBounce);

		yield return new WaitForSeconds(0.14f);

        // Dust kickup
        var dustParticles = Prefab<GameObject>.Create("particle_dialog_crash");
        // Spawned near the bottom edge: with a screen height of 1080, the dust sits at y -540 +
        // 150 = -390.
        dustParticles.gameObject.transform.position = new Vector3(0, -Screen.height / 2 + 150, Ui.MODAL_LEVEL - 100);

	    yield return new WaitForSeconds(0.2f);

        yield return new WaitForSeconds(0.1f);

        ContinueButton.gameObject.AddComponent<Pulse>();

        // Portraits stack downward from the gutter anchor, 200 units apart, one per enum value:
        // with the anchor at y 300 they land at 300, 100, -100 and so on.
        var portraitHeight = GutterAnchor.transform.position.y;
        foreach (HeroClass heroClass in EnumUtil.GetValues<HeroClass>())
        {
            //Create portrait
            var heroAtClass = HeroFactory.CreateHero(heroClass);
            var newPortrait = HeroSelectionPortrait.Create(heroAtClass);
            newPortrait.Parent(this.gameObject);
            newPortrait.transform.position = new Vector3(GutterAnchor.transform.position.x, portraitHeight, 0);
            newPortrait.Z(Ui.MODAL_LEVEL - 100);
            // Each portrait starts at double size and bounces down to normal scale.
            newPortrait.transform.localScale = new Vector3(2, 2, 1);
            newPortrait.transform.DOScale(1, .5f).SetEase(Ease.OutBounce);

            portraitHeight = portraitHeight - 200;

            // Stagger the earlier portraits to reveal before later ones appear
            yield return new WaitForSeconds(0.05f);

            // The click handler is attached only after the stagger wait, so a portrait cannot be
            // picked during its own 0.05 s wait.
            newPortrait.Clicked += Portrait_Clicked;
            _portraits.Add(newPortrait);
        }

        // A hero picked during the reveal stays picked.
        if (_selectedHero != null) yield break;

        //Show default hero
        _selectedHero = HeroFactory.CreateHero(EnumUtil.GetValues<HeroClass>().ToList()[0]);
        // Index 0 pairs with the default hero because portraits were added in the same enum order
        // used to create it.
        _selectedPortrait = _portraits[0];
        _portraits[0].IsSelected = true;

        ShowUnlockableCardsForSelectedHero();
	}

    /// <summary>
    /// Lays the selected hero's unlockable cards in a row from the anchor, 100 units apart, with
    /// alternating skew direction: with the anchor at x 0, three cards sit at 0, 100 and 200 with
    /// directions 1, -1 and 1. Each pops in from zero scale, and a card whose identifier is in the
    /// saved unlocked set is unlocked. Any earlier row must be removed first, because this method
    /// only adds cards.
    /// </summary>
    private void ShowUnlockableCardsForSelectedHero()
    {
        var previousX = UnlockableCardAnchor.transform.position.x;
        var direction = 1;
        foreach (var cardName in _selectedHero.UnlockableCards)
        {
            var abilityData = AbilityFactory.AbilityWithName(cardName);
            var lockedAbility = Prefab<LockedAbility>.CreateWithParent(gameObject);
            lockedAbility.Data = abilityData;
            lockedAbility.Parent(gameObject);
            lockedAbility.transform.position = new Vector3(previousX, UnlockableCardAnchor.transform.position.y, gameObject.transform.position.z - 50);
            lockedAbility.RotationSkewDirection = direction;
            lockedAbility.transform.localScale = Vector3.zero;
            lockedAbility.transform.DOScale(new Vector3(1, 1, 1), 0.35f).SetEase(Ease.OutBounce);

            if (Singleton<PersistentData>.Instance.UnlockedCards.Contains(abilityData.Identifier))
            {
                lockedAbility.Unlock(true);
            }


            previousX += 100;
            direction *= -1;
        }
    }

    /// <summary>
    /// Runs on every click, including a click on the already selected portrait, which rebuilds the
    /// card row and replays the slide.
    /// </summary>
    private void Portrait_Clicked(HeroSelectionPortrait portrait, Hero hero)
    {
        if(_selectedPortrait != null)
        {
            _selectedPortrait.IsSelected = false;
        }
        _selectedHero = hero;
        _selectedPortrait = portrait;
        portrait.IsSelected = true;
        HeroName.text = string.Format(Strings.THE_BLANK, hero.Name);
        InfoText.text = hero.Description;
        // The previous hero's cards make way for the selected hero's.
        foreach (var lockedAbility in GetComponentsInChildren<LockedAbility>())
        {
            Destroy(lockedAbility.gameObject);
        }
        // Runs after the child query above, so the fresh cards are not caught by it and only the
        // previous hero's cards are destroyed.
        ShowUnlockableCardsForSelectedHero();

        // Slide the current image off screen
        var desiredX = _polaroidX;
        // Aims at the stored resting x plus 1000, not the current x, so a click during a slide
        // still brings the polaroid back to rest: resting at 400, it goes to 1400 and then back to
        // 400.
        var offscreenX = desiredX + 1000;
        FMODUnity.RuntimeManager.PlayOneShot(Sounds.WOOSH);
        Polaroid.transform.DOMoveX(offscreenX, 0.25f).
            OnComplete(() =>
            {
                // The sprite changes only while the polaroid is off screen, after the 0.25 s slide
                // out.
                Portrait.sprite = Resources.Load<Sprite>(hero.FullPortraitPath);
                Polaroid.transform.DOMoveX(desiredX, 0.25f);
            });
    }

    /// <summary>
    /// Marks the dialog dismissed so Close does nothing further, then slides it up out of view; the
    /// object stays alive.
    /// </summary>
    public void Dismiss()
    {
        _isDismissed = true;
        gameObject.transform.DOMoveY(2000, 0.5f).SetEase(Ease.InQuad);
    }

    /// <summary>
    /// Needs a chosen hero, since it copies _selectedHero.HeroClass into the session.
    /// </summary>
    void Continue()
    {
        _isContinuing = true;
        Singleton<Session>.Instance.CurrentClass = _selectedHero.HeroClass;

        var skipObjectIDs = new List<string>();
        skipObjectIDs.Add("table");

        // Queued ahead of the scene change. This task clears the table but keeps the object with
        // id "table", and it destroys the dialog when it completes.
        Timeline.Instance.QueueAction(new ClearTableTask(MainMenuScene.Instance.Root, () =>
        {
            Destroy(gameObject);
        }, null).SkipObject("table"));

        Timeline.Instance.QueueAction(new NavigateToSceneTask("GameScene"));
    }
}
