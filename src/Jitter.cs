using UnityEngine;

/// <summary>
/// Shakes this object by up to Intensity units around where it was when added, until removed.
/// Driven by the clock, not the random generator, so it leaves the game's random draws alone.
/// </summary>
public class Jitter : MonoBehaviour
{
    public float Intensity = 2f;
    private Vector3 _original;

    void Awake()
    {
        _original = gameObject.transform.localPosition;
    }

    void Update()
    {
        gameObject.transform.localPosition = _original + new Vector3(Intensity * Mathf.Sin(Time.time * 71f), Intensity * Mathf.Sin(Time.time * 53f), 0f);
    }

    void OnDestroy()
    {
        gameObject.transform.localPosition = _original;
    }
}
