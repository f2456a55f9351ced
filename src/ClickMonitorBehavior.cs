using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Raises Clicked when this object is clicked.
/// </summary>
public class ClickMonitorBehavior : MonoBehaviour, IPointerClickHandler
{
    public delegate void OnClickedHandler();
    public event OnClickedHandler Clicked;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (Clicked != null)
        {
            Clicked();
        }
    }
}
