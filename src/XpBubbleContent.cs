/*
 * A bubble that shows the XP gained and a bar bound to an XP stat. It applies the gain after a
 * short pause so the bar visibly changes. Show sets the text and stores the stat and the amount;
 * Start, which runs later, builds the bar, attaches it to the stat and starts the delayed update.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class XpBubbleContent : MonoBehaviour
{
    public Text XpText;
    public GameObject XpBarAnchor;

    public Stat Xp;

    public int XpGained;

    private StatBar _xpBar;

    private void Start()
    {
        _xpBar = Prefab<StatBar>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        _xpBar.gameObject.Parent(XpBarAnchor.gameObject);
        _xpBar.gameObject.transform.localPosition = Vector3.zero;
        _xpBar.transform.localScale = new Vector3(0.7f, 0.7f, 1);
        _xpBar.Color = Colors.XP;
        // The bar is attached before ShowXpGain changes the stat half a second later.
        _xpBar.Attach(Xp);

        StartCoroutine(ShowXpGain());
    }

    private IEnumerator ShowXpGain()
    {
        yield return new WaitForSeconds(0.5f);
        Xp.Update(XpGained);
    }

    public static XpBubbleContent Show(int xpGained, Stat Xp)
    {
        XpBubbleContent prefab = Prefab<XpBubbleContent>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        prefab.XpText.text = string.Format(Strings.XP_BUBBLE_TEXT, xpGained);
        prefab.Xp = Xp;
        prefab.XpGained = xpGained;

        return prefab;
    }

    private void OnDestroy()
    {
    }
}
