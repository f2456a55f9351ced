/*
 * Holds the flags that the settings controller changes and the renderer displays; Copy gives the
 * controller a new object to modify.
 */
using System;

[Serializable]
public class SettingsState
{
    public bool IsMusicEnabled;
    public bool IsSoundEnabled;
    public bool IsAmbientEnabled;
    public bool IsShowingTutorialMessage;
    public bool IsDebugEnabled;
    public bool ShouldShowQuitButton;
    public bool ShouldDismiss;

    public SettingsState()
    {
    }

    /// <summary>
    /// IsShowingTutorialMessage is not carried over, so a copy starts with it false and the message
    /// stays on only for the state that set it.
    /// </summary>
    public SettingsState Copy()
    {
        var newState = new SettingsState();

        newState.IsMusicEnabled = IsMusicEnabled;
        newState.IsSoundEnabled = IsSoundEnabled;
        newState.IsAmbientEnabled = IsAmbientEnabled;
        newState.IsDebugEnabled = IsDebugEnabled;
        newState.ShouldDismiss = ShouldDismiss;
        newState.ShouldShowQuitButton = ShouldShowQuitButton;

        return newState;
    }

}
