/*
 * Counts pointer releases on this element and, after more than 20, asks the settings view to show
 * its debug options.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using UnityEngine.UI;

public class DebugTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public SettingsView SettingsView;
    int _count;
    public void OnPointerDown (PointerEventData eventData)
    {
    }

    public void OnPointerUp (PointerEventData eventData)
    {
        // The count is never reset, so the 21st release and each one after it call ShowDebug.
        _count ++;
        if(_count > 20)
        {
            SettingsView.ShowDebug();
        }
    }
}
