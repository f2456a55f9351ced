/*
 * The scores screen widget. It turns button presses and controller events into state changes.
 * Start sets the props from the current leaderboard ID and the saved local scores before the base
 * Start runs, then wires the buttons and controller events. Each handler passes the current _state
 * to a controller method and gives the returned state to SetState, and OnStateChanged re-renders
 * through the renderer. Fetching global scores begins only when UpdateScores is called.
 */
using System;
using System.Linq;
using DG.Tweening;
using FMODUnity;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class ScoresView : Widget<ScoresState, ScoresController, ScoresRenderer, ScoresView.ScoresProps>
{
    [Serializable]
    public class ScoresProps
    {
        public string LeaderboardId;
        public IScore[] GlobalScores;
        public IScore[] LocalScores;
    }

    public string LeaderboardId;

    public enum ScoreType
    {
        Local,
        Global
    }

    public static readonly string GAMEOBJECT_NAME = "#scores";

    public Button CancelButton;
    public Text TempText;
    public Text LoadingText;
    public Text SubtitleText;
    public Button NextScoreButton;
    public Button PrevScoreButton;
    public Button CheevosButton;
    public GameObject LocalScoreContainer;
    public GameObject GlobalStoreContainer;

    protected override void Start()
    {
        _props = new ScoresProps() { LeaderboardId = Singleton<SocialManager>.Instance.CurrentConfig.LeaderboardId,
            LocalScores = Singleton<PersistentData>.Instance.LocalScores.ToArray() };

        base.Start();
        this.gameObject.name = GAMEOBJECT_NAME;

        // Cancel moves the main camera back to y 0 and plays a sound. It leaves this view in
        // place.
        CancelButton.onClick.AddListener(() => { Camera.main.transform.DOMoveY(0, 0.35f).SetEase(Ease.InBack); RuntimeManager.PlayOneShot(Sounds.DECK_CLOSE); });
        PrevScoreButton.onClick.AddListener(() => { OnPrevious(); });
        NextScoreButton.onClick.AddListener(() => { OnNext(); });
        CheevosButton.onClick.AddListener(() => { Social.ShowAchievementsUI(); });

        _controller.ScoresLoaded += _controller_ScoresLoaded;
        _controller.UsersLoaded += _controller_UsersLoaded;
        // The view listens to the controller rather than to the social layer directly. The
        // controller's Destroy releases the social subscriptions.
        _controller.Authenticated += _controller_Authenticated;
    }
    private void _controller_Authenticated(bool success)
    {
        SetState(_controller.OnAuthentication(_state, success));
    }

    private void OnPrevious()
    {
        SetState(_controller.GoToPrevious(_state));
    }

    private void OnNext()
    {
        SetState(_controller.GoToNext(_state));
    }

    private void _controller_UsersLoaded()
    {
        SetState(_controller.AfterUsersLoaded(_state));
    }

    public void UpdateScores()
    {
        SetState(_controller.GetScores(_state, this));
    }

    /// <summary>
    /// The screen starts in local mode with only the next arrow shown and local scores visible.
    /// Without props, all three arrays stay null.
    /// </summary>
    protected override ScoresState DefaultState
    {
        get
        {
            var state = new ScoresState();

            if (_props != null)
            {
                state.LeaderboardId = _props.LeaderboardId;
                state.GlobalScores = _props.GlobalScores;
                state.LocalScores = _props.LocalScores;
                state.VisibleScores = _props.LocalScores;
            }

            state.CurrentScoreMode = ScoreType.Local;
            state.IsNextArrowVisible = true;
            return state;
        }
    }

    private void _controller_ScoresLoaded(IScore[] scores)
    {
        SetState(_controller.UpdateWithScores(_state, scores));
    }

    protected override void OnStateChanged()
    {
        _renderer.Bind(_state, this);
    }

    private void OnDestroy()
    {
        _controller.Destroy();
    }
}
