/*
 * At Start, fills the attached Text from the string table by StringKey unless IsDynamic is set. A
 * missing key is logged, recorded as a Crashlytics custom exception and shown as an error
 * placeholder.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class LocalizedText : MonoBehaviour
{
    private Text Text;
    public bool IsDynamic = false;
    public string StringKey;


    void Start()
    {
        Text = gameObject.GetComponent<Text>();

        if (!IsDynamic){
            var localized = Strings.StringById(StringKey);
            if (localized == null) {
                Debug.LogError($"{StringKey} not found in string resource");
                Fabric.Crashlytics.Crashlytics.RecordCustomException("NoStringError", StringKey, "no stack");
                localized = "ERROR!";
            }
            Text.text = localized;
        }
    }
}
