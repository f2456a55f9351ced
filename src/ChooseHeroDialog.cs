/*
 * Builds the hero selection screen. On Start it creates a simplified unit card for every HeroClass
 * value, lays the cards out two per row, drops each one in and gives it a small random tilt. A
 * card whose class has a difficulty available gets a demon badge. If that difficulty is higher
 * than the level last recorded as seen, the badge is hidden and revealed a second later with a
 * flourish, and the new level is saved. Tapping a card hands it to a ConfirmHeroController, and
 * Cancel clears the table and returns to the main menu.
 */
using DG.Tweening;
using FMODUnity;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChooseHeroDialog : MonoBehaviour {
    public GameObject TooltipAnchor;
    public GameObject FirstHeroAnchor;
    public Button CancelButton;
    private ConfirmHeroController _controller;
    private readonly int COLUMN_SPACING = 500;
    private readonly int ROW_SPACING = 680;
    /// <summary>
    /// When the number of placed cards is a multiple of this, the next card starts a new row.
    /// </summary>
    private readonly int HEROES_PER_ROW = 2;
    /// <summary>
    /// The cards are kept in creation order, and UnitView_Tapped passes the tapped card's index in
    /// this list to the controller.
    /// </summary>
    public List<GameObject> _heroes = new List<GameObject>();

    void Start() {
        float startingX = 0;

        float startingY = 0;
        CancelButton.onClick.AddListener(delegate {
            DebounceHelper.Instance.Debounce("start_button", () =>
            {
                OnCancel();
            });
        });
        Debug.Log("starting chooseherodialog");
        foreach (var heroClass in EnumUtil.GetValues<HeroClass>()) {
            UnitView unitView = Ui.ShowUnit(HeroFactory.CreateHero(heroClass));
            // Each card loses its own slam sound, and a single card-drop sound is played once
            // after the loop instead.
            UnityEngine.Object.Destroy(unitView.gameObject.GetComponent<SlamSoundGenerator>());
            unitView.MakeSimple();
            _heroes.Add(unitView.gameObject);
            Debug.Log("unit view created");
            unitView.gameObject.Parent(FirstHeroAnchor);
            unitView.gameObject.transform.localPosition = new Vector3(startingX, startingY, -200);
            Timeline.Instance.QueueAction(new DropObjectIntoPositionTask(unitView.gameObject, true, 0f));
            unitView.Tapped += UnitView_Tapped;
            Debug.Log("added tap listener to unit card");
            // A negative value means the class gets no badge; otherwise the value is used as an
            // index into Sprites.DEMON_BADGES.
            if(Data.Instance.DifficultyAvailableToCurrentClass(heroClass) >= 0)
            {
                DemonBadge demonBadge = Prefab<DemonBadge>.CreatePrefab(Sprites.PREFAB_UI_PATH);
                demonBadge.gameObject.transform.SetParent(unitView.gameObject.transform);
                int index = Data.Instance.DifficultyAvailableToCurrentClass(heroClass);
                demonBadge.Icon.sprite = Resources.Load<Sprite>(Sprites.DEMON_BADGES[index]);
                demonBadge.gameObject.transform.localPosition = new Vector3(0, -153, 0);
                Debug.Log("created demon badge");

                if(PersistentData.Instance.HighestDifficultyLevelFlourishSeen != null)
                {
                    Debug.Log("highest flourish seen was not null");
                }
                else
                {
                    Debug.Log("highest flourish seen was null");
                    Debug.Log("has demon update?");
                    Debug.Log(PersistentData.Instance.HasDemonUpdate);
                }

                if(Data.Instance != null)
                {
                    Debug.Log("data instance was not null");
                }
                else
                {
                    Debug.Log("data instance seen was null");
                }

                int lastDifficultyFlourishSeenForClass = PersistentData.Instance.HighestDifficultyLevelFlourishSeen[heroClass];
                Debug.Log("highest flourish seen: " + lastDifficultyFlourishSeenForClass);
                // Example: seen level 1 and available level 2 means the flourish plays and 2 is
                // stored. On the next visit 2 < 2 is false, so the badge simply shows.
                if (lastDifficultyFlourishSeenForClass < Data.Instance.DifficultyAvailableToCurrentClass(heroClass))
                {
                    Debug.Log("showing flourish");
                    // The flag is saved globally, so the bottle-cap tip appears for only the first
                    // class that triggers a flourish.
                    if(!PersistentData.Instance.HasSeenBottleCapsTip)
                    {
                        Singleton<SpeechManager>.Instance.Show(new SpeechMessage(Strings.TUTORIAL_BOTTLECAP, Strings.TUTORIAL_BOTTLECAP_TEXT_NOSUB0, demonBadge.gameObject));
                        Singleton<SpeechManager>.Instance.Show(new SpeechMessage(Strings.TUTORIAL_BOTTLECAP, Strings.TUTORIAL_BOTTLECAP_TEXT_NOSUB1));
                        PersistentData.Instance.HasSeenBottleCapsTip = true;
                    }
                  
                    // The badge is hidden here so that it first appears through the delayed
                    // flourish rather than at once.
                    demonBadge.gameObject.SetActive(false);
                    Debug.Log("last flourish seen was " + lastDifficultyFlourishSeenForClass + " for " + heroClass + ", so I need to show flourish!");
                    ShowBadgeFlourish(demonBadge.gameObject);
                    PersistentData.Instance.HighestDifficultyLevelFlourishSeen[heroClass] = Data.Instance.DifficultyAvailableToCurrentClass(heroClass);
                    PersistentData.Instance.Save();
                }
                else
                {
                    Debug.Log("ignored flourish");
                }
            }
            Debug.Log("all heroes processed in chooseHero");

            // Layout trace: the first card sits at (0,0) and X moves to 500. The second card is at
            // (500,0), the count reaches 2, and X resets to 0 while Y drops to -680. The third
            // card lands at (0,-680).
            startingX += COLUMN_SPACING;
            var direction = UnityEngine.Random.Range(0, 2) == 0 ? 1 : -1;
            // The integer Range excludes its upper bound, so each card tilts 6 to 9 degrees in a
            // randomly chosen direction.
            unitView.gameObject.transform.rotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(6, 10) * direction);

            if (_heroes.Count % HEROES_PER_ROW == 0)
            {
                startingX = 0;
                startingY -= ROW_SPACING;
            }          
        }

        RuntimeManager.PlayOneShot(Sounds.CARD_DROP_CHARACTER_SELECT);
        // Making the settings button's parent the last sibling draws it above the freshly built
        // cards.
        MainMenuScene.Instance.SettingsButton.gameObject.transform.parent.gameObject.transform.SetAsLastSibling();
        int settingsIdex = MainMenuScene.Instance.SettingsButton.gameObject.transform.GetSiblingIndex();
        Debug.Log("settings idex = " + settingsIdex + " and parent is " + MainMenuScene.Instance.SettingsButton.gameObject.transform.parent.gameObject.name);
        Debug.Log("my idex = " + gameObject.transform.GetSiblingIndex() + " and my aprent name " + gameObject.transform.parent.gameObject.name);
    }

    private void ShowBadgeFlourish(GameObject badge)
    {
        new DelayedAction(() => {
            badge.SetActive(true);
            // The badge starts at three times its size and shrinks to normal over 0.3 seconds, one
            // second after the call.
            badge.transform.localScale = new Vector3(3, 3, 1);
            badge.transform.DOScale(1, 0.3f);
            RuntimeManager.PlayOneShot(Sounds.ANVIL);
        }, 1f, this).Start();

    }

    private void OnCancel() {
        RuntimeManager.PlayOneShot(Sounds.BUTTON_CLICK);
        Timeline.Instance.QueueAction(
            new ClearTableTask(MainMenuScene.Instance.Root, () => {
                Destroy(gameObject);
                MainMenu.Show();
            }).SkipObject("table").SkipObject(gameObject.name)
        );
    }

    void UnitView_Tapped(UnitView view) {
        // While a controller holds a selected card, further taps are ignored, so only one
        // confirmation is open at a time.
        if(_controller != null && _controller.SelectedCard != null ) {
            return;  
        }
        RuntimeManager.PlayOneShot(Sounds.CHOICE_RIGHT);
        _controller = new ConfirmHeroController();
        _controller.Select( view, _heroes.IndexOf(view.gameObject), view.gameObject.transform.position, gameObject.transform.parent.gameObject);
    }

    public static ChooseHeroDialog Show() {
        ChooseHeroDialog dialog = Prefab<ChooseHeroDialog>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        Ui.MoveToModal(dialog.gameObject);
        // Moving the settings button to the end of its siblings after the modal move keeps it
        // drawn over the dialog.
        MainMenuScene.Instance.SettingsButton.gameObject.transform.SetAsLastSibling();
        return dialog;
    }
}
