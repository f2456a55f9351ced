/*
 * Handles state changes for the scores screen. Each public state method copies the given
 * ScoresState, changes the copy and returns it. Loading runs in stages. GetScores requests the
 * leaderboard, and the resulting scores event reaches the view, which calls UpdateWithScores. That
 * method decodes the scores and requests the users' profiles. The users event then leads the view
 * to AfterUsersLoaded, which marks loading complete. The scores and users handlers detach
 * themselves after firing once, and Destroy detaches all three social subscriptions.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class ScoresController
{
    public delegate void OnAuthenticationHandler(bool success);
    public event OnAuthenticationHandler Authenticated;

    public ScoresController()
    {
    }

    public ScoresState GetScores(ScoresState state, ScoresView view)
    {
        // Once all data has loaded, the same state object comes back and nothing new is requested.
        if (state.IsAllDataFinishedLoading)
        {
            return state;
        }

        var newState = state.Copy();

        newState.CurrentMessage = Strings.LOADING;
        newState.IsLoadingScores = true;

        Singleton<SocialManager>.Instance.CurrentSocial.Authenticated += CurrentSocial_Authenticated;

        Singleton<SocialManager>.Instance.CurrentSocial.ScoresLoaded += Instance_ScoresLoaded;
        // The leaderboard comes from the current social config, not from the state's
        // LeaderboardId.
        Singleton<SocialManager>.Instance.CurrentSocial.GetScores(Singleton<SocialManager>.Instance.CurrentConfig.LeaderboardId);
        return newState;
    }

    /// <summary>
    /// Passes the social layer's authentication result on to listeners of this controller, which
    /// the view turns into a state change.
    /// </summary>
    private void CurrentSocial_Authenticated(bool success)
    {
        if (Authenticated != null)
        {
            Authenticated(success);
        }
    }

    /// <summary>
    /// Only a failure changes the message. A success leaves whatever message was already set, such
    /// as the loading text.
    /// </summary>
    public ScoresState OnAuthentication(ScoresState state, bool result)
    {
        var newState = state.Copy();

        if (!result)
        {
            newState.CurrentMessage = Strings.SCORES_AUTH_FAILED;
        }

        return newState;
    }

    /// <summary>
    /// Previous always means local scores: the previous arrow is hidden and the message is
    /// suppressed. Next is its mirror for global scores, and it allows the message.
    /// </summary>
    public ScoresState GoToPrevious(ScoresState state)
    {
        var newState = state.Copy();
        newState.IsNextArrowVisible = true;
        newState.IsPrevArrowVisible = false;
        newState.CurrentScoreMode = ScoresView.ScoreType.Local;
        newState.VisibleScores = newState.LocalScores;
        newState.ShouldShowCurrentMessage = false;

        return newState;
    }

    public ScoresState GoToNext(ScoresState state)
    {
        var newState = state.Copy();
        newState.IsNextArrowVisible = false;
        newState.IsPrevArrowVisible = true;
        newState.CurrentScoreMode = ScoresView.ScoreType.Global;
        newState.VisibleScores = newState.GlobalScores;
        newState.ShouldShowCurrentMessage = true;

        return newState;
    }

    /// <summary>
    /// Global scores are replaced by the decoded scores in the order received, and user IDs are
    /// taken from the raw scores for the profile request. IsLoadingScores clears here, but
    /// IsAllDataFinishedLoading stays false until AfterUsersLoaded.
    /// </summary>
    public ScoresState UpdateWithScores(ScoresState state, IScore[] scores)
    {
        var newState = state.Copy();
        newState.IsLoadingScores = false;

        var allScores = new System.Collections.Generic.List<Score>();

        foreach (var score in scores)
        {
            allScores.Add(ScoreReporter.DecodeScore(score));
        }

        newState.GlobalScores = allScores.ToArray();

        var userIds = new System.Collections.Generic.List<string>();

        foreach (var score in scores)
        {
            userIds.Add(score.userID);
        }

        Singleton<SocialManager>.Instance.CurrentSocial.UsersLoaded += Instance_UsersLoaded;
        Singleton<SocialManager>.Instance.CurrentSocial.LoadUsers(userIds.ToArray());

        return newState;
    }

    public ScoresState AfterUsersLoaded(ScoresState state)
    {
        var newState = state.Copy();

        newState.IsAllDataFinishedLoading = true;
        // Visible scores are chosen again because GlobalScores changed after the mode was set. A
        // switch to global before loading would still point at the old array.
        newState.VisibleScores = VisibleScoresForCurrentMode(newState);

        return newState;
    }

    IScore[] VisibleScoresForCurrentMode(ScoresState state)
    {
        return state.CurrentScoreMode == ScoresView.ScoreType.Local ? state.LocalScores : state.GlobalScores;
    }

    public delegate void OnUsersLoadedHandler();
    public event OnUsersLoadedHandler UsersLoaded;

    /// <summary>
    /// Detaches before notifying, so one LoadUsers request produces one UsersLoaded event here.
    /// </summary>
    private void Instance_UsersLoaded()
    {
        Singleton<SocialManager>.Instance.CurrentSocial.UsersLoaded -= Instance_UsersLoaded;
        if (UsersLoaded != null) UsersLoaded();
    }

    public delegate void OnScoresLoadedHandler(IScore[] scores);
    public event OnScoresLoadedHandler ScoresLoaded;

    private void Instance_ScoresLoaded(IScore[] scores)
    {
        Singleton<SocialManager>.Instance.CurrentSocial.ScoresLoaded -= Instance_ScoresLoaded;
        if (ScoresLoaded != null) ScoresLoaded(scores);
    }

    public void Destroy()
    {
        Singleton<SocialManager>.Instance.CurrentSocial.ScoresLoaded -= Instance_ScoresLoaded;
        Singleton<SocialManager>.Instance.CurrentSocial.UsersLoaded -= Instance_UsersLoaded;
        Singleton<SocialManager>.Instance.CurrentSocial.Authenticated -= CurrentSocial_Authenticated;
    }
}
