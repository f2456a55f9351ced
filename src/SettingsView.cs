/*
 * Builds the settings modal on the Widget pattern. Props seed the default state, each control asks
 * SettingsController for a new state and passes it to SetState, and OnStateChanged has
 * SettingsRenderer bind that state back to the controls. Show creates the prefab, assigns props
 * before Start runs and moves the view to the modal layer. Tutorial reset, the log toggle and quit
 * act directly rather than through state.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SettingsView : Widget<SettingsState, SettingsController, SettingsRenderer, SettingsView.SettingsProps>
{
    public Toggle MusicToggle;
    public Toggle SoundToggle;
    public Toggle AmbientToggle;
    public Button ResetTutorialButton;
    public Button CloseButton;
    public Button DebugButton;
    public Button QuitButton;
    public Button ToggleLogButton;
    public Text TutorialText;

    [Serializable]
    public class SettingsProps
    {
        public bool IsMusicEnabled;
        public bool IsSoundEnabled;
        public bool IsAmbientEnabled;
        public bool IsDebugEnabled;
        public bool ShouldShowQuitButton;
    }

    protected override void Start()
    {
        base.Start();


        gameObject.name = "#settings";

        MusicToggle.onValueChanged.AddListener((enabled) =>
        {
            FMODUnity.RuntimeManager.PlayOneShot(Sounds.BUTTON_CLICK);
            // Reads isOn from the toggle instead of the event argument; both hold the new value.
            SetState(_controller.UpdateMusic(_state, MusicToggle.isOn));
        });
        SoundToggle.onValueChanged.AddListener((enabled) =>
        {
            FMODUnity.RuntimeManager.PlayOneShot(Sounds.BUTTON_CLICK);
            SetState(_controller.UpdateSound(_state, SoundToggle.isOn));
        });
        AmbientToggle.onValueChanged.AddListener((enabled) =>
        {
            FMODUnity.RuntimeManager.PlayOneShot(Sounds.BUTTON_CLICK);
            SetState(_controller.UpdateAmbientSound(_state, AmbientToggle.isOn));
        });

        ResetTutorialButton.onClick.AddListener(() =>
        {
            // The state change only shows the confirmation text; the tutorial progress reset
            // happens on PersistentData and is saved straight after.
            SetState(_controller.ShowTutorialMessage(_state));
            Singleton<PersistentData>.Instance.CompletedTutorials.Clear();
            Singleton<PersistentData>.Instance.IsTutorialFinished = false;
            Singleton<PersistentData>.Instance.HasShownGemsTip = false;
            Singleton<PersistentData>.Instance.HasSeenDemonModeTutorial = false;
            Singleton<PersistentData>.Instance.Save();
        });

        CloseButton.onClick.AddListener(() =>
        {
            // Destroys the view directly, without a state change.
            _renderer.Dismiss(this);
        });

        DebugButton.onClick.AddListener(() =>
        {
            // Through the ShouldDismiss state, this closes the settings view while the debug
            // dialog opens.
            SetState(_controller.OpenDebug(_state));
        });

        ToggleLogButton.onClick.AddListener(() =>
        {
            LogView.Instance.gameObject.SetActive(!LogView.Instance.gameObject.activeSelf);
        });

        QuitButton.onClick.AddListener(() =>
        {
            Timeline.Instance.QueueAction(new NavigateToSceneTask(Scenes.MAIN_MENU));
        });
    }

    /// <summary>
    /// Without props every flag stays false, and IsShowingTutorialMessage always starts false.
    /// </summary>
    protected override SettingsState DefaultState
    {
        get
        {
            var state = new SettingsState();
            if (_props != null)
            {
                state.IsMusicEnabled = _props.IsMusicEnabled;
                state.IsSoundEnabled = _props.IsSoundEnabled;
                state.IsAmbientEnabled = _props.IsAmbientEnabled;
                state.IsDebugEnabled = _props.IsDebugEnabled;
                state.ShouldShowQuitButton = _props.ShouldShowQuitButton;
            }
            state.IsShowingTutorialMessage = false;

            return state;
        }
    }

    override protected void OnStateChanged()
    {
        _renderer.Bind(_state, this);
    }

    /// <summary>
    /// Reveals the debug and log buttons on the next bind.
    /// </summary>
    public void ShowDebug()
    {
        SetState(_controller.ShowDebug(_state));
    }

    public static SettingsView Show(SettingsProps props)
    {
        var settings = Prefab<SettingsView>.CreatePrefab(Sprites.PREFAB_UI_PATH);

        settings.Props = props;
        Ui.MoveToModal(settings.gameObject, 0);

        return settings;
    }
}
