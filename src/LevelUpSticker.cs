using UnityEngine;

public class LevelUpSticker : MonoBehaviour
{
    public static readonly string GAMEOBJECT_NAME = "LevelUpSticker";

    // Use this for initialization
    void Start()
    {
        // Gives the object a fixed name so it can be found by name.
        name = GAMEOBJECT_NAME ;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
