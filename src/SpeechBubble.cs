using UnityEngine;
using DG.Tweening;

/// <summary>
/// <para>SpeechBubble is for use inside a unit. Should be used as a template prefab, 
/// where speech contents (e.g. Text, Health Bar, Effect, etc.) will be added at runtime depending on 
/// what the speech bubble is needed for.</para>
/// <para>SpeechBubble in itself will simply handle the outro/intro animations and auto-destruction 
/// after some specified Duration.</para>
/// </summary>
public class SpeechBubble : MonoBehaviour
{
	/// <summary>
    /// Can be used as a background to fill some sort of message
    /// </summary>
	public GameObject Bubble;

    /// <summary>
    /// Should hold the speech props (e.g. Text, Icon, etc.)
    /// </summary>
	public GameObject Content;

	/// <summary>
    /// I recommend an empty which can be aligned to use as a pivot for the content to anchor to.
    /// </summary>
    public GameObject ContentAnchor;

	/// <summary>
    /// The amount of time in seconds to play before playing the outro animation. (Set to 0 to infinite loop)
    /// </summary>
	public float Duration = -1f;

	/// <summary>
	/// Left empty on purpose. Start runs after Show has set Content and Duration.
	/// </summary>
	void Awake ()
	{
	}

    void Start()
    {
        // Content is reparented to the anchor both now and after the bounce ends, so it ends up at
        // the anchor even if it moves during the intro. A bubble without content only bounces.
        if (Content != null)
        {
            Content.transform.SetParent(ContentAnchor.gameObject.transform);
            Content.transform.localPosition = Vector3.zero;
        }

        gameObject.transform.localScale = Vector3.zero;
        gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), 0.35f)
            .SetEase(Ease.OutBounce)
            .OnComplete(() =>
        {
            if (Content != null)
            {
                Content.transform.SetParent(ContentAnchor.gameObject.transform);
                Content.transform.localPosition = Vector3.zero;
            }
        });

        // Only positive durations schedule the outro. The default -1 and 0 keep the bubble until
        // something else removes it. With Duration 2 the bubble shrinks after 2s and is destroyed
        // 0.35s later.
        if (Duration > 0)
        {
            gameObject
                .transform.DOScale(Vector3.zero, 0.35f)
                .SetDelay(Duration)
                .OnComplete(() =>
                    {
                        Destroy(gameObject);             
                    });
        }
    }

	/// <summary>
	/// Content is placed under the bubble right away and moved to the anchor in Start. A null
	/// content is allowed, and then the bubble shows empty.
	/// </summary>
	public static SpeechBubble Show(GameObject content, float duration = -1f)
	{
        var speechBubble = Prefab<SpeechBubble>.CreatePrefab(Sprites.PREFAB_UI_PATH);
		speechBubble.Duration = duration;
		speechBubble.Content = content;

        if (content != null)
        {
            content.transform.SetParent(speechBubble.gameObject.transform);
            content.transform.localPosition = Vector3.zero;
        }
		
		return speechBubble;
	}
}
