using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Guards button handlers against double taps: an action runs unless one with the same key ran
/// less than DELAY seconds ago on the game clock.
/// </summary>
public class DebounceHelper : Singleton<DebounceHelper>
{
    private readonly float DELAY = 0.5f;
    private Dictionary<string, float> _lastRun = new Dictionary<string, float>();

    public void Debounce(string key, Action action)
    {
        float last;
        if (_lastRun.TryGetValue(key, out last) && Time.time - last < DELAY)
        {
            return;
        }

        _lastRun[key] = Time.time;
        action();
    }
}
