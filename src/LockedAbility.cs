/*
 * Displays an ability card behind a lock icon. At Start the card is built, shrunk, centred and
 * tilted, then handed to any AbilityReady listeners.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockedAbility : MonoBehaviour
{
    public Image LockIcon;
    public AbilityCard AbilityIcon;
    public AbilityData Data;
    public int RotationSkewDirection = 1;
    public delegate void OnAbilityIconReadyHandler(AbilityCard card);

    public event OnAbilityIconReadyHandler AbilityReady;

    public bool IsLocked
    {
        get
        {
            // The lock state is read from the lock icon's visibility, which Unlock turns off.
            return LockIcon.IsActive();
        }
    }

    void Start()
    {
        AbilityIcon = Ui.ShowAbilityView(Data);
        AbilityIcon.Parent(gameObject);
        AbilityIcon.transform.SetAsFirstSibling();
        AbilityIcon.gameObject.transform.localScale = new Vector3(0.3f, 0.3f, 1);
        AbilityIcon.gameObject.transform.localPosition = Vector3.zero;
        AbilityIcon.UseSimpleView();
        // Tilt is a whole number of degrees from 2 to 11, because the integer Random.Range
        // excludes its maximum. It is mirrored when RotationSkewDirection is -1.
        AbilityIcon.gameObject.transform.rotation = Quaternion.Euler(0f, 0f, Random.Range(2, 12) * RotationSkewDirection); ;
        if(AbilityReady != null){
            AbilityReady(AbilityIcon);
        }
    }

    public void Unlock(bool silently = false)
    {
        LockIcon.gameObject.SetActive(false);
    }
}
