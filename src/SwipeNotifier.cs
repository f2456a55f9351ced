/*
 * Raises Dragged, with no data, when a drag on this object ends; OnDrag does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SwipeNotifier : MonoBehaviour, IDragHandler, IEndDragHandler
{
    public delegate void OnDragHandler();
    public event OnDragHandler Dragged;

    public void OnDrag(PointerEventData eventData)
    {
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (Dragged != null)
        {
            Dragged();
        }
    }
}
