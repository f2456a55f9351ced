/*
 * When the pointer is released outside the tutorial, hides the minion overlay and shows a speech
 * dialog about minions. The overlay is shown again when the speech manager reports completion.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ShowMinionOverlayHelp : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler {

    bool _isShowingInfo;

    public void OnPointerDown(PointerEventData eventData) {
        
    }

    public void OnPointerUp(PointerEventData eventData) {

        if (Singleton<TutorialManager>.Instance.IsTutorialEnabled) {
            return;
        }

        MinionOverlayView.Instance.Hide();
        _isShowingInfo = true;
        Singleton<SpeechManager>.Instance.Show(new SpeechMessage(Strings.DIALOG_MINION_TITLE, Strings.DIALOG_MINION_INFO, null, null, true));
        Singleton<SpeechManager>.Instance.Completed += Instance_Completed;
    }

    void Instance_Completed() {
        if (!_isShowingInfo) {
            return;
        }

        // The handler unsubscribes on the first completion it acts on, so each release brings the
        // overlay back once.
        Singleton<SpeechManager>.Instance.Completed -= Instance_Completed;
        MinionOverlayView.Show();
    }

    public void OnPointerClick(PointerEventData eventData) {
        Debug.Log("click x");
    }
}
