/*
 * Sets up the main menu scene. Awake publishes the static instance, picks the social
 * configuration, loads saved data and game data, starts the intro music once and wires the
 * settings button. Start requests achievements and, when they arrive, syncs the saved difficulty
 * level with them.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using Fabric.Answers;
using UnityEngine.SocialPlatforms;

public class MainMenuScene : MonoBehaviour
{
    public GameObject Root;
    public Text BuildInfo;
    public Button SettingsButton;
    public static MainMenuScene Instance;

    void Awake()
    {
        Instance = this;
        SocialManager.Instance.CurrentConfig = new Config.Android();

        Dictionary<string, object> customAttributes = new Dictionary<string, object>();
        customAttributes.Add("level", "forest");
        customAttributes.Add("hero", "greybeard");
        customAttributes.Add("hero_level", 5.ToString());

        Answers.LogCustom("testEvent", customAttributes);


        // A failed load or failed first-time demon mode setup is logged and recorded with
        // Crashlytics but doesn't stop the scene, and game data still loads afterwards.
        try{
            PersistentData.Instance.Load();
            // A save that lacks demon mode data gets it created and written back at once, so later
            // loads skip this step.
            if (!PersistentData.Instance.HasDemonUpdate) {
                Debug.LogError("demon mode data doesn't exist; creating it");
                PersistentData.Instance.CreateDemonModeDataFirstTime();
                PersistentData.Instance.Save();
            }
        } catch (Exception e) {
            Debug.LogError("TODO data failure!");
            Fabric.Crashlytics.Crashlytics.RecordCustomException(e.Message, e.Source, e.StackTrace);
        }
        GameData.Instance.LoadData();
        
        // Music starts only when the source has no clip, so a clip already assigned is left alone;
        // the intro plays once and does not loop.
        if (SoundManager.Instance.MusicSource.clip == null){
            SoundManager.Instance.MusicSource.clip = Resources.Load<AudioClip>(Sounds.INTRO_SONG);
            SoundManager.Instance.MusicSource.loop = false;
            SoundManager.Instance.MusicSource.Play();
        }

        SettingsButton.onClick.AddListener(() => {
            SettingsView.Show(new SettingsView.SettingsProps() {
                IsMusicEnabled = PersistentData.Instance.IsMusicEnabled,
                IsSoundEnabled = PersistentData.Instance.IsSoundEnabled,
                IsAmbientEnabled = PersistentData.Instance.IsAmbientEnabled,
                ShouldShowQuitButton = false
            });
        });
        Social.localUser.Authenticate(Authenticated);

        BuildInfo.gameObject.SetActive(false);
    }

    private void Authenticated(bool success)
    {
        Debug.Log("authenticated : " + success);
    }

    void Start()
    {
        BuildInfo.text = string.Empty;

        SocialManager.Instance.CurrentSocial.LoadAchievements();
        SocialManager.Instance.CurrentSocial.AchievementedLoaded += CurrentSocial_AchievementedLoaded;
    }

    void Update()
    {

    }

    void OnDestroy()
    {
        SocialManager.Instance.CurrentSocial.AchievementedLoaded -= CurrentSocial_AchievementedLoaded;
    }

    private void CurrentSocial_AchievementedLoaded(IAchievement[] achievements)
    {
        // The handler detaches itself after the first delivery, and OnDestroy detaches it as well
        // if none arrives, so the difficulty sync runs at most once for this scene.
        SocialManager.Instance.CurrentSocial.AchievementedLoaded -= CurrentSocial_AchievementedLoaded;
        LogView.Instance.LogMessage("mainViewScene.achievementsLoaded()");
        PersistentData.Instance.SyncDifficultyLevelWithAchievements(achievements);
    }
}
