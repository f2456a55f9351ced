/*
 * Show spawns a location panel from the UI prefab path and fills it with the location's name and
 * the sprite named by the location.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocationView : MonoBehaviour
{
    public Text Name;
    public Image Icon;

    // Use this for initialization
    void Start()
    {

    }

    public static LocationView Show(Location location)
    {
        var view = Prefab<LocationView>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        view.Name.text = location.Name;
        view.Icon.sprite = Resources.Load<Sprite>(location.SpriteName);

        return view;
    }
}
