/*
 * Creates a tooltip holding a title and a message, and bounce-scales it from zero to full size
 * over 0.35 seconds.
 */
using DG.Tweening;
using UnityEngine;

public class Tooltip : MonoBehaviour
{
    public UnityEngine.UI.Image Background;
    public UnityEngine.UI.Text Title;
    public UnityEngine.UI.Text Info;

    public static Tooltip Show(string title, string message)
    {
        var instance = Prefab<Tooltip>.Create();

        instance.Title.text = title;
        instance.Info.text = message;
            
        instance.gameObject.transform.localScale = Vector3.zero;
        instance.gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), 0.35f)
            .SetEase(Ease.OutBounce);

        return instance;
    }
}
