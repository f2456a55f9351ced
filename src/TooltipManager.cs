/*
 * Keeps one current tooltip, shown either at once or after a 0.1-second delay, and dismisses it on
 * request or after a timer. Show stores the title, message, sprite and generator, then builds the
 * view directly or through the StartShow coroutine on CoroutineHandler. _isPreparingToShow marks a
 * pending delayed show and blocks other Show calls until it completes or Dismiss clears it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TooltipManager : Singleton<TooltipManager>
{
    private TooltipView _currentTooltip;
    private readonly float TOOLTIP_TRIGGER_DURATION = 0.1f;

    public TooltipView CurrentTooltip { get { return _currentTooltip; } }

    private bool _isPreparingToShow;
    private string _sprite;
    private string _title;
    private string _message;
    private Func<string, string, string, TooltipView> _currentGenerator;
    private IEnumerator _startShow;

    /// <summary>
    /// Also rejects a repeat of the title and message already on screen, so such a call leaves the
    /// view in place.
    /// </summary>
    private bool ShouldShow(string title, string message)
    {
        if (_isPreparingToShow)
        {
            return false;
        }

        if (_currentTooltip != null && string.Equals(title, _title) && string.Equals(message, _message))
        {
            return false;
        }
        return true;
    }

    public void UpdateTooltip(string title, string message)
    {
        if (_currentTooltip != null)
        {
            _currentTooltip.Title.text = title;
            _currentTooltip.Info.text = message;
        }
    }

    public void Show(AbilityData data)
    {
        // The generator ignores its three arguments and builds the view from data.
        Show(data.Title, data.Description, false, (a, b, c) => TooltipView.ShowAbility(data));
    }

    public void TimedShow(string title, string message, float duration)
    {
        // Shown immediately so the capture below gets the new view; if ShouldShow rejects the
        // call, the timer attaches to whatever tooltip is current.
        Show(title, message, true);
        // The timer is tied to the tooltip on screen now, so it leaves a different tooltip shown
        // before it runs out.
        CoroutineHandler.Instance.StartCoroutine(DismissAfterTime(duration, _currentTooltip));
    }

    private IEnumerator DismissAfterTime(float duration, TooltipView tooltip)
    {
        yield return new WaitForSeconds(duration);
        if (tooltip != null && tooltip == _currentTooltip)
        {
            Dismiss();
        }
    }

    public void Show(string title, string message, bool immediately = false, Func<string, string, string, TooltipView> tooltipGenerator = null, string sprite = null)
    {
        Debug.Log("calling show dialog");
        if (!ShouldShow(title, message))
        {
            return;
        }

        // Dismiss also stops a previous StartShow before the new state is stored.
        Dismiss();

        if (tooltipGenerator == null)
        {
            // This default captures this call's title and message, ignores its arguments, and
            // always uses ENCOUNTER_QUEST.
            tooltipGenerator = (mySprite, myTitle, myInfo) => TooltipView.ShowSimple(Sprites.ENCOUNTER_QUEST, title, message);
        }
        _title = title;
        _message = message;
        _sprite = sprite;
        _currentGenerator = tooltipGenerator;

        // Set only for a delayed show; StartShow clears it after showing.
        _isPreparingToShow = !immediately;

        if (immediately)
        {
            Debug.Log("show tooltip immediately");
            _currentTooltip = tooltipGenerator(Sprites.ENCOUNTER_QUEST, title, message);
        }
        else
        {
            Debug.Log("show tooltip immediately");
            // Kept so Dismiss can stop this exact coroutine.
            _startShow = StartShow();
            CoroutineHandler.Instance.StartCoroutine(_startShow);
        }
    }

    private IEnumerator StartShow()
    {
        yield return new WaitForSeconds(TOOLTIP_TRIGGER_DURATION);
        Debug.Log("checking if should show dialog");
        // Rechecked after the delay so a cleared flag leaves nothing shown.
        if (_isPreparingToShow)
        {
            _currentTooltip = _currentGenerator(_sprite, _title, _message);
            _isPreparingToShow = false;
            Debug.Log("showing tooltip");

        }
    }

    public void Dismiss()
    {
        MonoBehaviour.print("attempting to dismiss");
        // Clearing this flag and stopping the running StartShow cancel a pending show.
        _isPreparingToShow = false;
        if (_startShow != null)
        {
            CoroutineHandler.Instance.StopCoroutine(_startShow);
        }
        if (_currentTooltip != null)
        {
            Debug.Log("dismissing existing tooltip");
            _currentTooltip.Dismiss();
            // Dropping the reference lets ShouldShow and UpdateTooltip see no tooltip.
            _currentTooltip = null;
        }
    }
}
