/*
 * A modal dialog where the player swipes a card left or right to choose. Show creates the prefab,
 * sets Props and moves it to the modal layer. Callers then chain SetLeftAction and SetRightAction.
 * Drag and swipe events from the card's ChoiceView go through DecisionController into SetState,
 * which renders via DecisionRenderer and then checks whether a direction was chosen. A swipe of −1
 * or 1 resets the direction, runs the matching action once, plays a sound, fades the shade and
 * raises Finished. While the deck view is open, the dialog hides its shade and its copy of the
 * HUD.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using FMODUnity;

public class DecisionView : Widget<DecisionState, DecisionController, DecisionRenderer, DecisionView.DecisionProps>
{
    public Shade Shade;
    public Text Story;
    public SimpleIconCardView CardView;
    private GameObject DeckButton;

    public delegate void OnFinishedHandler();
    public event OnFinishedHandler Finished;
    public System.Action<DecisionView> LeftAction;
    public System.Action<DecisionView> RightAction;

    private Animator _animator;

    [Serializable]
    public class DecisionProps
    {
        public string Title;
        public string Text;
        public string LeftTooltipText;
        public string RightTooltipText;
        public SimpleIconCard Card;
    }

    protected override void Start()
    {
        base.Start();
        _animator = gameObject.GetComponent<Animator>();
        CardView.gameObject.GetComponent<ChoiceView>().Dragged += DecisionView_Dragged;
        CardView.gameObject.GetComponent<ChoiceView>().Swiped += DecisionView_Swiped;
        _animator.Play("entrance");
        _animator.StopPlayback();
        // Only when the bottom bar is a DefaultHud is a copy placed inside this dialog, and only
        // then are the deck view events subscribed.
        if (Singleton<BottomBarManager>.Instance.Current is DefaultHud)
        {
            DeckButton = Instantiate(((DefaultHud)Singleton<BottomBarManager>.Instance.Current).gameObject);
            DeckButton.transform.SetParent(gameObject.transform);
            BattleApp.Instance.DeckViewOpened += Instance_DeckViewOpened;
            BattleApp.Instance.DeckViewClosed += Instance_DeckViewClosed;
        }
    }

    private void Instance_DeckViewClosed()
    {
        this.Shade.FadeIn();
        DeckButton.SetActive(true);
        _animator.StopPlayback();
    }

    private void Instance_DeckViewOpened()
    {
        this.Shade.FadeOut();
        DeckButton.SetActive(false);
    }

    /// <summary>
    /// Props must be set before Start runs, because DefaultState builds the first state from them.
    /// </summary>
    public static DecisionView Show(DecisionView.DecisionProps props)
    {
        var view = Prefab<DecisionView>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        view.Props = props;
        Ui.MoveToModal(view.gameObject);
        return view;
    }

    /// <summary>
    /// Returns this so it can be chained after Show.
    /// </summary>
    public DecisionView SetLeftAction(System.Action<DecisionView> action)
    {
        LeftAction = action;
        return this;
    }

    public DecisionView SetRightAction(System.Action<DecisionView> action)
    {
        RightAction = action;
        return this;
    }

    void DecisionView_Swiped(int direction)
    {
        SetState(_controller.OnChoiceCardSwiped(_state, direction));
    }

    void DecisionView_Dragged(float directionGradient)
    {
        SetState(_controller.OnChoiceCardDragged(_state, directionGradient));
    }

    /// <summary>
    /// Builds a fresh state from the props and also stores it in _state. Null props give an empty
    /// state.
    /// </summary>
    protected override DecisionState DefaultState
    {
        get
        {
            _state = new DecisionState();
            if (_props != null)
            {
                _state.Title = _props.Title;
                _state.Text = _props.Text;
                _state.Card = _props.Card;
                _state.LeftTooltipText = _props.LeftTooltipText;
                _state.RightTooltipText = _props.RightTooltipText;
            }
            return _state;
        }
    }

    protected override void OnStateChanged()
    {
        _renderer.Bind(_state, this);
        ReactToStateChange();
    }

    public void OnExitAnimationComplete()
    {
        Destroy(gameObject);
    }

    public void OnDestroy()
    {
        // Removing a handler that was never added is a no-op, so this holds even when Start
        // skipped the subscription.
        BattleApp.Instance.DeckViewOpened -= Instance_DeckViewOpened;
        BattleApp.Instance.DeckViewClosed -= Instance_DeckViewClosed;
    }

    private void ReactToStateChange()
    {
        // The SetState call re-enters OnStateChanged with the direction already 0, so this branch
        // cannot run again before the action.
        if (_state.SelectedDirection == -1)
        {
            SetState(_controller.AfterActionTriggered(_state));
            LeftAction(this);
            Finish();
        }
        else if (_state.SelectedDirection == 1)
        {
            SetState(_controller.AfterActionTriggered(_state));
            RightAction(this);
            Finish();
        }
    }

    private void Finish()
    {
        FMODUnity.RuntimeManager.PlayOneShot(Sounds.LEVEL_UP_CHOOSE_CARD);
        this.Shade.FadeOut();
        if (Finished != null)
        {
            Finished();
        }
    }

    public void Dismiss()
    {
        SetState(_controller.OnDismiss(_state));
    }

    public void PlayDismissAnimation()
    {
        _animator.Play("exit");
    }
}
