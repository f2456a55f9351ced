/*
 * Shows the session's gold in a text label, or a fixed string when StaticValue is set, and can
 * tint the label red or white.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoldWidget : MonoBehaviour
{
    private int? _previousValue;
    public string StaticValue;
    public Text Value;

    void Start()
    {
        Value.text = StaticValue;
    }

    void Update()
    {
        if (!string.IsNullOrEmpty(StaticValue)){
            return;
        }
        // The label is rewritten only when gold differs from the last value shown, so the string
        // isn't rebuilt every frame.
        if (_previousValue == null || _previousValue != Session.Instance.Gold){
            _previousValue = Session.Instance.Gold;
            Value.text = $"{_previousValue}";
        }
    }

    public void MakeRed(bool shouldBeRed)
    {
        if (shouldBeRed){
            Value.color = new Color(1, 0, 0);
        }
        else {
            Value.color = new Color(1, 1, 1);
        }
    }
}
