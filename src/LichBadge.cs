using UnityEngine;

/// <summary>
/// Empty behaviour with no logic of its own.
/// </summary>
public class LichBadge : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
