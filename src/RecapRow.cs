/*
 * Shows one ability in a recap list: its title, its description and an arrow for played or
 * skipped. Show sets Data, which Start reads to fill the text fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecapRow : MonoBehaviour
{
    public GameObject AbilityCardAnchor;
    public Text Title;
    public Text Info;
    public Text ExtraInfo;
    public GameObject SkippedArrow;
    public GameObject PlayedArrow;
    public AbilityData Data;
    public bool HasExplanatoryText;

    /// <summary>
    /// The row height is fixed at 220 whatever the length of its text.
    /// </summary>
    public float Height
    {
        get
        {
            return 220;
        }
    }

    private void Start()
    {
        Title.text = Data.Title;
        Info.text = Data.Description;

        var explanationText = KeywordExtractor.KeywordExplanationForAbility(Data);

        // When the ability has a keyword explanation, it is added after the description in smaller
        // type inside brackets.
        if (!string.IsNullOrEmpty(explanationText))
        {
            Info.text = Data.Description + "  <size=30>[" + KeywordExtractor.KeywordExplanationForAbility(Data) + "]</size>";
        }
    }

    public static RecapRow Show(AbilityData data)
    {
        var cell = Prefab<RecapRow>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        cell.Data = data;
        return cell;
    }

    public void MarkAsPlayed(bool wasPlayed)
    {
        SkippedArrow.gameObject.SetActive(!wasPlayed);
        PlayedArrow.gameObject.SetActive(wasPlayed);
        // Both arrows move to the end of the sibling list so they draw above the row's other
        // children, with the played arrow last.
        SkippedArrow.transform.SetAsLastSibling();
        PlayedArrow.transform.SetAsLastSibling();
    }
}
