/*
 * Shows either a fixed text or BattleApp's current Time, and rewrites the label only when Time has
 * changed.
 */
using UnityEngine;
using UnityEngine.UI;
public class ActionsWidget : MonoBehaviour {
    int? _previousValue;
    public string StaticValue;
    public Text Value;
    void Start() {
        Value.text = StaticValue;
    }
    void Update() {
        // A non-empty StaticValue keeps the text that Start set.
        if (!string.IsNullOrEmpty(StaticValue)) {
            return;
        }
        if (_previousValue != null && _previousValue == BattleApp.Instance.Time) {
            return;
        }
        _previousValue = BattleApp.Instance.Time;
        Value.text = _previousValue + string.Empty;
    }
}
