/*
 * Shows a story title and text over a shade, raises Continued when the shade is dismissed, and
 * fades itself out and destroys itself in Dismiss.
 */
using UnityEngine;
using DG.Tweening;

public class StoryView : MonoBehaviour
{
    public Shade Shade;
    public UnityEngine.UI.Text Text;
    public string Title;
    public string StoryText;

    public delegate void OnContinueHandler();
    public event OnContinueHandler Continued;

    void Start()
    {
        // The text starts as transparent white and fades in over one second.
        Text.color = new Color(1f, 1f, 1f, 0f);
        Text.DOFade(1f, 1.0f);
        Text.text = string.Format(Strings.STORY_TEMPLATE, Title, StoryText);
        Shade.Dismissed += Shade_Dismissed;
    }

    void Shade_Dismissed()
    {
        // Unsubscribing first means one shade dismissal raises Continued only once.
        Shade.Dismissed -= Shade_Dismissed;

        if (Continued != null)
        {
            Continued();
        }
    }

    public void Dismiss()
    {
        Text.DOFade(0f, 1.0f).OnComplete(() =>
            {
                Destroy(gameObject);
            });
        Shade.FadeOut();
    }

    public static StoryView Show(string title, string storyText)
    {
        StoryView instance = Prefab<StoryView>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        instance.Title = title;
        instance.StoryText = storyText;

        return instance;
    }
}
