using UnityEngine;

/// <summary>
/// Rocks this object gently about z until the component is removed, then stands it upright again.
/// </summary>
public class Rock : MonoBehaviour
{
    private readonly float DEGREES = 4f;
    private readonly float SPEED = 3f;

    void Update()
    {
        gameObject.transform.localRotation = Quaternion.Euler(0f, 0f, DEGREES * Mathf.Sin(Time.time * SPEED));
    }

    void OnDestroy()
    {
        gameObject.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
    }
}
