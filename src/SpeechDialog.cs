/*
 * Runs one modal tutorial dialog through a Shade and the shared TooltipManager, passing each
 * accepted tap on the shade to SpeechManager.Continue. UpdateText can lift a featured object under
 * the dialog and put a bouncing arrow on a highlighted object. The featured object's original
 * parent and local position are remembered so it can be put back on a later tap, on the next
 * featured message, or in Dismiss. Update fades in a tap-to-continue hint after four idle seconds
 * while messages remain. Show only stores the message; Start, run later by Unity, opens the
 * tooltip.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using FMODUnity;
using DG.Tweening;

/// <summary>
/// Shows a speech dialog, often associated with tutorial.
/// </summary>
public class SpeechDialog : MonoBehaviour
{
    public SpeechMessage Message;
    /// <summary>
    /// When true, taps on the shade are ignored entirely, and the dialog stays on its current
    /// message.
    /// </summary>
    public bool IsContinueDisabled = false;
    public bool IsFinishedShowingText;

	public Shade Shade;
	public GameObject TooltipAnchor;
    public UnityEngine.UI.Image Character;

    public UnityEngine.UI.Text TapToContinueText;

	Animator _animator;
    readonly float SPEECH_TYPEWRITER_DELAY = 0.01f;
    readonly float TIME_BEFORE_SHOW_TAP_TO_CONTINUE_HINT = 4.0f;

    Vector3 _startingPosition;

    /// <summary>
    /// Original parent of the featured object, with its original local position below. A non-null
    /// parent pair marks a featured object that still has to be put back.
    /// </summary>
    KeyValuePair<GameObject, Transform>? _featuredObjectOriginalTransform = null;
    KeyValuePair<GameObject, Vector3>? _featuredObjectOriginalLocalPosition = null;
    GameObject _bouncingArrow;

    float _timeOfLastTap;

    void Start()
    {
        _startingPosition = TooltipAnchor.gameObject.transform.position;

        if (BattleApp.Instance != null && BattleApp.Instance.IsNarrowAspectRatio)
        {
            CameraUtil.AlignToBottom(TapToContinueText.gameObject, 0.18f);
        }
        
        // The hint starts hidden; Update reveals it once the player has been idle long enough.
        TapToContinueText.gameObject.SetActive(false);

        Shade.FadeIn();
        Shade.Dismissed += Shade_Dismissed;
        // Starts the idle clock that Update compares against the four-second hint threshold.
        _timeOfLastTap = Time.time;
        Singleton<TooltipManager>.Instance.Show(Message.Title, Message.Info, false,
            TooltipView.ShowTutorial, Message.CharacterSpritePath);
    }

    void Shade_Dismissed()
    {
        if (IsContinueDisabled)
        {
            return;
        }

        // A featured object is put back only once its text has finished showing; otherwise it
        // stays lifted across the tap.
        if (_featuredObjectOriginalTransform != null && IsFinishedShowingText)
        {
            ResetFeaturedObject();
        }
            
        // Each accepted tap restarts the idle clock and hides the hint again.
        _timeOfLastTap = Time.time;
        RuntimeManager.PlayOneShot(Sounds.TEXT_BUBBLE);
        TapToContinueText.gameObject.SetActive(false);
        Singleton<SpeechManager>.Instance.Continue();
    }

    IEnumerator Finish()
    {
        yield return new WaitForSeconds(1.0f);
        Destroy(gameObject);
    }

    public void OnCharacterEnteredAnimationCompleted()
    {
    }

    void Update()
    {
        // Example: with the last tap at 10s, the hint appears on the first frame after 14s,
        // provided it is hidden and SpeechManager still reports messages remaining.
        if ((Time.time - _timeOfLastTap) > TIME_BEFORE_SHOW_TAP_TO_CONTINUE_HINT &&
            !TapToContinueText.gameObject.activeSelf &&
            Singleton<SpeechManager>.Instance.MessagesRemaining() > 0)
        {
            // Alpha is set to zero first so the half-second fade starts from fully transparent.
            TapToContinueText.color = new Color(TapToContinueText.color.r, TapToContinueText.color.g, TapToContinueText.color.b, 0f);
            TapToContinueText.DOFade(1f, 0.5f);
            TapToContinueText.gameObject.SetActive(true);
        }
    }

    void TextUpdateFunction(ToolTipWithTitle tooltip, string title, string info)
    {
        tooltip.Title.text = title;
        CoroutineHandler.Instance.StartCoroutine(StartTypewriterText(tooltip, title, info));
    }

    IEnumerator StartTypewriterText(ToolTipWithTitle tooltip, string title, string info)
    {
        tooltip.Info.text = string.Empty;
        int index = 0;
        // Appends one character of Message.Info every 0.01s until the shown text equals info, then
        // marks the text finished.
        while (!tooltip.Info.text.Equals(info))
        {
            tooltip.Info.text += Message.Info[index++];
            yield return new WaitForSeconds(SPEECH_TYPEWRITER_DELAY);
        }

        FinishShowingText();
    }

    public void FinishShowingText()
    {
        IsFinishedShowingText = true;
    }

    public static SpeechDialog Show(SpeechMessage message)
    {
        var instance = Prefab<SpeechDialog>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        instance.Message = message;

        return instance;
    }

    void ResetFeaturedObject()
    {
        // Moves the object back under its old parent at its old local position, clears the parent
        // pair and removes any arrow.
        _featuredObjectOriginalTransform.Value.Key.transform.SetParent(_featuredObjectOriginalTransform.Value.Value);
        _featuredObjectOriginalLocalPosition.Value.Key.transform.localPosition = _featuredObjectOriginalLocalPosition.Value.Value;
        _featuredObjectOriginalTransform = null;
        Destroy(_bouncingArrow);
        _bouncingArrow = null;
    }

    public void UpdateText(SpeechMessage message)
    {
        Message = message;
        IsFinishedShowingText = true;

        Singleton<TooltipManager>.Instance.UpdateTooltip(message.Title, message.Info);

        if (message.FeaturedObject != null)
        {
            // The pairs hold only one object, so any previous featured object goes back first.
            if (_featuredObjectOriginalTransform != null)
            {
                ResetFeaturedObject();
            }

            // Parent and local position are captured before reparenting, which would change both.
            _featuredObjectOriginalTransform = new KeyValuePair<GameObject, Transform>(message.FeaturedObject, message.FeaturedObject.transform.parent);
            _featuredObjectOriginalLocalPosition = new KeyValuePair<GameObject, Vector3>(message.FeaturedObject, message.FeaturedObject.transform.localPosition);

            message.FeaturedObject.Parent(gameObject);
            message.FeaturedObject.LocalZ(0f);

            if (message.HighlightedObject != null)
            {
                _bouncingArrow = Prefab<GameObject>.Create(message.HighlightPrefab, Sprites.PREFAB_UI_PATH);
                Ui.MoveToModal(_bouncingArrow);
                _bouncingArrow.transform.SetParent(message.HighlightedObject.transform);
                _bouncingArrow.transform.position = message.HighlightedObject.gameObject.transform.position;
                // The arrow sits at the highlighted object's position, shifted 50 units down the z
                // axis.
                _bouncingArrow.transform.position -= new Vector3(0f, 0f, 50f);
            }
        }
    }

    public void Dismiss()
    {
        // The shade fades and the arrow and featured object are cleaned up first; the tooltip and
        // highlighter are reset, and Finish destroys the dialog one second later.
        Shade.FadeOut();
        if (_bouncingArrow != null)
        {
            Destroy(_bouncingArrow);
            _bouncingArrow = null;
        }

        if (Message.FeaturedObject != null)
        {
            if (_featuredObjectOriginalTransform != null)
            {
                ResetFeaturedObject();
            }
        }

        Singleton<TooltipManager>.Instance.Dismiss();
        Singleton<ObjectHighlighter>.Instance.Reset();
        StartCoroutine(Finish());
    }
}
