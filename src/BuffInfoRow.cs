/*
 * Builds one row from the UI prefab with the effect's name and description, and places a StoneView
 * icon for the effect inside the row's anchor.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuffInfoRow : MonoBehaviour
{
    public GameObject BuffIconAnchor;
    public Text Info;

    public static BuffInfoRow Show(BaseEffect effect)
    {
        var bir = Prefab<BuffInfoRow>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        bir.Info.text = effect.Name + ": " + effect.CustomDescription();

        var icon = StoneView.Show(effect, effect.IsBuff);
        icon.GetComponent<DepthDependentShadow>().enabled = false;
        icon.Parent(bir.BuffIconAnchor);
        // Zeroing the local position after parenting centres the icon on the anchor; the half
        // scale and disabled depth shadow fit it to the row.
        icon.gameObject.transform.localPosition = Vector3.zero;
        icon.gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 1);

        return bir;
    }
}
