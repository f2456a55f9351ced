/*
 * Turns settings actions into new SettingsState values. Each method copies the incoming state,
 * changes the copy and returns it, leaving the original untouched. The audio methods also persist
 * the choice and apply it right away. The debug methods either mark the view for dismissal or
 * reveal the debug buttons.
 */
using UnityEngine;

public class SettingsController 
{
    public SettingsController()
    {
    }

    public SettingsState UpdateMusic(SettingsState currentState, bool isMusicEnabled)
    {
        var newState = currentState.Copy();

        newState.IsMusicEnabled = isMusicEnabled;
        Singleton<PersistentData>.Instance.IsMusicEnabled = isMusicEnabled;
        Singleton<PersistentData>.Instance.Save();
        // Synced only after the persisted flag has changed and been saved.
        SoundManager.Instance.Sync();

        return newState;
    }

    public SettingsState UpdateSound(SettingsState currentState, bool isSoundEnabled)
    {
        var newState = currentState.Copy();

        newState.IsSoundEnabled = isSoundEnabled;
        // Applied to FMOD before it is persisted.
        FmodUtil.EnableSound(isSoundEnabled);
        Singleton<PersistentData>.Instance.IsSoundEnabled = isSoundEnabled;
        Singleton<PersistentData>.Instance.Save();

        return newState;
    }

    public SettingsState UpdateAmbientSound(SettingsState currentState, bool isAmbientEnabled)
    {
        var newState = currentState.Copy();

        newState.IsAmbientEnabled = isAmbientEnabled;
        Singleton<PersistentData>.Instance.IsAmbientEnabled = isAmbientEnabled;
        Singleton<PersistentData>.Instance.Save();


        // Ambience is started or stopped only when a BattleApp exists; otherwise only the saved
        // flag changes.
        if (BattleApp.Instance != null)
        {
            if (isAmbientEnabled)
            {
                BattleApp.Instance.TavernAmbience.start();
            }
            else
            {
                BattleApp.Instance.TavernAmbience.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
            }
        }

        return newState;
    }

    public SettingsState ShowTutorialMessage(SettingsState currentState)
    {
        var newState = currentState.Copy();

        newState.IsShowingTutorialMessage = true;

        return newState;
    }

    public SettingsState OpenDebug(SettingsState currentState)
    {
        var newState = currentState.Copy();
        // ShouldDismiss makes the renderer destroy the settings view, so the debug dialog opens in
        // its place.
        newState.ShouldDismiss = true;

        var debug = Prefab<DebugDialog>.Create();
        Ui.MoveToModal(debug.gameObject, 0);

        return newState;
    }

    public SettingsState ShowDebug(SettingsState currentState)
    {
        var newState = currentState.Copy();
        newState.IsDebugEnabled = true;

        Debug.Log("Enabling debug screen");

        return newState;
    }
}
