/*
 * Shows an ability's level as bold Roman numerals and the unit's count for that card, refreshed
 * every frame; Attach must run before the first Update.
 */
using UnityEngine;

public class SmallAbilityOverlay : MonoBehaviour
{
    public UnityEngine.UI.Text Quantity;
    public UnityEngine.UI.Text Level;

    AbilityData _data;
    Unit _unit;

    public void Attach(AbilityData data, Unit unit)
    {
        _data = data;
        _unit = unit;
    }

    void Update()
    {
        Level.text = "<b>" + _data.Level.ToRoman() + "</b>";
        Quantity.text = "<b>x" + _unit.CountForCard(_data).ToString() + "</b>";
    }

    private static readonly float SCALE_FACTOR = 0.3f;
}
