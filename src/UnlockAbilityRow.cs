/*
 * Shows an ability icon with a gem badge that is hidden once the ability is unlocked in persistent
 * data. Show sets the icon and hides the badge if the ability is already unlocked. Update checks
 * every frame, so the badge also disappears if the unlock happens while the row is on screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockAbilityRow : MonoBehaviour
{
    public Button IconButton;
    public GameObject GemIcon;

    public AbilityData Data;

    private bool _isUnlocked;

    private void Start()
    {
    }

    public static UnlockAbilityRow Show(AbilityData data)
    {
        UnlockAbilityRow prefab = Prefab<UnlockAbilityRow>.CreatePrefab(Sprites.PREFAB_UI_PATH);

        prefab.Data = data;

        prefab.IconButton.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>(data.Sprite);

        if (Singleton<PersistentData>.Instance.IsAbilityUnlocked(data))
        {
            prefab.GemIcon.SetActive(false);
        }

        return prefab;
    }

    private void Update()
    {
        // _isUnlocked makes the hide run only once.
        if (Singleton<PersistentData>.Instance.IsAbilityUnlocked(Data) && !_isUnlocked)
        {
            _isUnlocked = true;
            GemIcon.SetActive(false);
        }
    }
}
