/*
 * Supplies the timeline's ToString text as the log, which DebugConsole can display through its
 * LogProvider lookup.
 */
using UnityEngine;

public class TimelineLogProvider : LogProvider {
    public override string ProvideLog() {
        return Timeline.Instance.ToString();
    }
}
