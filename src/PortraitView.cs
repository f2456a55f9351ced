/*
 * Creates a portrait view whose image is the sprite loaded from Resources under the unit's
 * SpriteName.
 */
using UnityEngine;
using UnityEngine.UI;

public class PortraitView : MonoBehaviour
{
    public Image Portrait;

    public static PortraitView CreateFromUnit(Unit unit)
    {
        var view = Prefab<PortraitView>.Create();
        view.Portrait.sprite = Resources.Load<Sprite>(unit.SpriteName);
        return view;
    }
}
