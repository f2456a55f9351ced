using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Lets the pointer drag this object around in x and y; its depth stays.
/// </summary>
public class DraggableView : MonoBehaviour, IDragHandler
{
    public void OnDrag(PointerEventData eventData)
    {
        Vector3 pointer = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        gameObject.transform.position = new Vector3(pointer.x, pointer.y, gameObject.transform.position.z);
    }
}
