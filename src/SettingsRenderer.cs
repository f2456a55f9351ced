/*
 * Pushes a SettingsState onto a SettingsView's controls, or destroys the view when the state asks
 * for dismissal.
 */
using DG.Tweening;
using UnityEngine;

public class SettingsRenderer : WidgetRenderer<SettingsState, SettingsView>
{
    public SettingsRenderer()
    {
    }

    public override void Bind(SettingsState state, SettingsView view)
    {
        // Dismissal takes priority: nothing below is applied to a view that is being destroyed.
        if (state.ShouldDismiss)
        {
            Dismiss(view);
            return;
        }

        // Setting isOn to the value a toggle already has does not raise its change event, so a
        // state built from that toggle does not loop back through its listener.
        view.MusicToggle.isOn = state.IsMusicEnabled;
        view.SoundToggle.isOn = state.IsSoundEnabled;
        view.AmbientToggle.isOn = state.IsAmbientEnabled;

        view.DebugButton.gameObject.SetActive(state.IsDebugEnabled);
        view.ToggleLogButton.gameObject.SetActive(state.IsDebugEnabled);
        view.QuitButton.gameObject.SetActive(state.ShouldShowQuitButton);
        view.TutorialText.gameObject.SetActive(state.IsShowingTutorialMessage);

        if (state.IsShowingTutorialMessage)
        {
            // Completes any running fade first, then shows the text at full alpha and fades it out
            // over 1 s after a 1 s delay, so it is fully gone 2 s after the bind.
            view.TutorialText.DOKill(true);
            view.TutorialText.color = new Color(view.TutorialText.color.r, view.TutorialText.color.g, view.TutorialText.color.b, 1);
            view.TutorialText.DOFade(0, 1).SetDelay(1);

        }
    }

    public void Dismiss(SettingsView view)
    {
        Object.Destroy(view.gameObject);
    }
}
