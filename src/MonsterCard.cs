using UnityEngine;

/// <summary>
/// MonoBehaviour with empty Start and Update methods.
/// </summary>
public class MonsterCard : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
