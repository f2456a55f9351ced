/*
 * Generic two-option choice: a selector card with a TwoChoiceView holds two option views; dragging
 * previews an option and swiping picks it. SetupView builds the selector, calls GenerateOptions,
 * makes one view per option through GenerateViewForOption and queues their drop animations. Input
 * is enabled only after those animations finish. AfterViewReady wires swipe and drag on the
 * selector. Finish clears the views and, after 1.5 seconds, passes the selected option to
 * ProcessSelectedOption. Subclasses supply the selector, the options and the views, and _options
 * must hold at least two entries.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public abstract class ChooseOneEncounter<VIEW, VIEWMODEL> : EncounterCard where VIEW : MonoBehaviour
{
    [NonSerialized]
    protected TwoChoiceView _twoChoiceView;
    [NonSerialized]
    protected IChoiceSelector _selectorCardView;
    [NonSerialized]
    protected List<VIEW> _views = new List<VIEW>();
    /// <summary>
    /// Stops Finish from running twice, for example when a second swipe arrives during the 1.5
    /// second delay.
    /// </summary>
    private bool _isFinished;
    /// <summary>
    /// Not marked NonSerialized, unlike the view fields, so the options are included when the
    /// encounter is serialized; index 0 is the left choice and index 1 the right.
    /// </summary>
    protected List<VIEWMODEL> _options = new List<VIEWMODEL>();

    protected ChooseOneEncounter() : base()
    {
    }

    /// <summary>
    /// Returns null by default, and SetupView uses the result without a null check, so subclasses
    /// that reach SetupView must override this.
    /// </summary>
    protected virtual IChoiceSelector CreateSelector()
    {
        return null;
    }

    public override void SetupView()
    {
        _selectorCardView = CreateSelector();

        SimpleIconCard selectorCard = new SimpleIconCard();
        selectorCard.Title = Strings.CHOOSE_ONE;
        selectorCard.SpritePath = Sprites.ENCOUNTER_FORTUNE;
        selectorCard.ColorSplash = Colors.COLOR_SPLASH_PINK;
        _selectorCardView.Attach(selectorCard);

        // If the encounter deck has no top card, the lookup throws NullReferenceException and the
        // selector is placed at the deck anchor instead.
        try
        {
            _selectorCardView.Self().MoveAbovePosition(BattleApp.Instance.CurrentEncounterDeck.TopCard.gameObject);
        }
        catch (NullReferenceException)
        {
            _selectorCardView.Self().MoveAbovePosition(BattleApp.Instance.EncounterDeckAnchor);
        }

        _twoChoiceView = Prefab<TwoChoiceView>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        _twoChoiceView.gameObject.Parent(_selectorCardView.Self());
        _selectorCardView.Self().Ui().MoveToLayerClose(0);
        _selectorCardView.IntroAnimation();

        // Stays disabled until the task queued below runs, which comes after the option drop
        // animations queued in the loop.
        _selectorCardView.SetIsEnabled(false);

        GenerateOptions();

        _views = new List<VIEW>();

        // Builds exactly two views, each placed on the TwoChoiceView anchor with the same index.
        for (int i = 0; i < 2; ++i)
        {
            _views.Add(GenerateViewForOption(_options[i], i));
            _views[i].gameObject.AddComponent<DepthDependentShadow>();
            _views[i].gameObject.MoveToPosition(_twoChoiceView.Anchors[i]);
            Timeline.Instance.QueueAction(new DropObjectIntoPositionTask(_views[i].gameObject, true));
            _views[i].gameObject.Ui().MoveToLayerClose(-500);
        }

        Task t = new Task();
        t.Action = (task) =>
        {
            _selectorCardView.SetIsEnabled(true);
            task.NotifyCompletion();
        };
        Timeline.Instance.QueueAction(t);
    }

    public override void AfterViewReady()
    {
        _selectorCardView.AddSwipeHandler(Swiped);
        _selectorCardView.AddDragHandler(Dragged);
    }

    protected virtual void GenerateOptions()
    {
    }

    protected virtual VIEW GenerateViewForOption(VIEWMODEL model, int index)
    {
        return default(VIEW);
    }

    /// <summary>
    /// A gradient below -0.7 previews the left option and one above 0.7 the right; the previewed
    /// view's depth is |gradient| × -30, so -1.0 gives -30 and -0.8 gives -24. In between, both
    /// views return to -10 and the tooltip and choice text are cleared.
    /// </summary>
    protected override void Dragged(float directionGradient)
    {
        if (directionGradient < -0.7f)
        {
            Singleton<TooltipManager>.Instance.Show(LeftTitle, LeftText);

            _views[0].gameObject.Ui().LocalZ(Mathf.Abs(directionGradient) * -30);
            _selectorCardView.SetChoiceInfo(LeftText);
        }
        else if (directionGradient > 0.7f)
        {
            Singleton<TooltipManager>.Instance.Show(RightTitle, RightText);

            _views[1].gameObject.Ui().LocalZ(Mathf.Abs(directionGradient) * -30);
            _selectorCardView.SetChoiceInfo(RightText);
        }
        else
        {
            Singleton<TooltipManager>.Instance.Dismiss();

            _views[0].gameObject.Ui().LocalZ(-10);
            _views[1].gameObject.Ui().LocalZ(-10);
            _selectorCardView.SetChoiceInfo(string.Empty);
        }
    }

    /// <summary>
    /// Maps direction 1 to the right choice and -1 to the left; other values are ignored.
    /// </summary>
    private void Swiped(int direction)
    {
        if (direction == 1)
        {
            SwipeRight();
        }
        else if (direction == -1)
        {
            SwipeLeft();
        }
    }

    public override void SwipeLeft()
    {
        FMODUnity.RuntimeManager.PlayOneShot(Sounds.CHOICE_LEFT, new Vector3());
        Finish(0, 1);
    }

    public override void SwipeRight()
    {
        FMODUnity.RuntimeManager.PlayOneShot(Sounds.CHOICE_RIGHT, new Vector3());
        Finish(1, 0);
    }

    /// <summary>
    /// Both indexes are passed on to StartFinish, which only uses the selected one.
    /// </summary>
    protected void Finish(int selectedOptionIndex, int declinedOptionIndex)
    {
        if (_isFinished)
        {
            return;
        }

        _isFinished = true;

        FMODUnity.RuntimeManager.PlayOneShot(Sounds.CARD_PLAY, new Vector3());
        FMODUnity.RuntimeManager.PlayOneShot(Sounds.LEVEL_UP_CHOOSE_CARD, new Vector3());
        Singleton<BottomBarManager>.Instance.Disable(true);

        // Clear our views
        Timeline.Instance.QueueAction(new ClearObjectsTask(BattleApp.Instance.LayerRoot, () =>
        {
            UnityEngine.Object.Destroy(_views[0].gameObject);
            UnityEngine.Object.Destroy(_views[1].gameObject);
        }).AddObject(_views[0].name).AddObject(_views[1].name).AddObject(_selectorCardView.Self().name));

        BattleApp.Instance.StartCoroutine(StartFinish(selectedOptionIndex, declinedOptionIndex));
    }

    protected IEnumerator StartFinish(int selectedOptionIndex, int declinedOptionIndex)
    {
        Singleton<TooltipManager>.Instance.Dismiss();
        _selectorCardView.Finish();
        // The bottom bar stays disabled during this delay and is re-enabled before the option is
        // processed.
        yield return new WaitForSeconds(1.5f);
        Singleton<BottomBarManager>.Instance.Disable(false);

        ProcessSelectedOption(_options[selectedOptionIndex]);
    }

    /// <summary>
    /// Empty by default; subclasses act on the chosen option here.
    /// </summary>
    protected virtual void ProcessSelectedOption(VIEWMODEL option)
    {
    }
}
