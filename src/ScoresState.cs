/*
 * Holds everything the scores screen shows: the local, global and visible score arrays, loading
 * flags, the current mode, arrow visibility and the message. Copy is shallow. The controller can
 * replace fields on a copy without touching the old state, but both states share the same arrays
 * and the score objects in them.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

[Serializable]
public class ScoresState
{
    public IScore[] LocalScores;
    public IScore[] GlobalScores;
    /// <summary>
    /// VisibleScores is meant to point at LocalScores or GlobalScores. The renderer compares it to
    /// GlobalScores by reference to pick a container.
    /// </summary>
    public IScore[] VisibleScores;

    public bool IsLoadingScores;
    public string LeaderboardId;

    public bool ShouldShowCurrentMessage;
    /// <summary>
    /// Set only after user profiles load. Until then the renderer skips the text list, and
    /// GetScores keeps issuing requests.
    /// </summary>
    public bool IsAllDataFinishedLoading;
    public ScoresView.ScoreType CurrentScoreMode;

    public bool IsNextArrowVisible;
    public bool IsPrevArrowVisible;

    public string CurrentMessage;

    public ScoresState Copy()
    {
        return new ScoresState
        {
            IsLoadingScores = this.IsLoadingScores,
            GlobalScores = this.GlobalScores,
            LocalScores = this.LocalScores,
            VisibleScores = this.VisibleScores,
            LeaderboardId = this.LeaderboardId,
            ShouldShowCurrentMessage = this.ShouldShowCurrentMessage,
            IsAllDataFinishedLoading = this.IsAllDataFinishedLoading,
            CurrentScoreMode = this.CurrentScoreMode,
            IsNextArrowVisible = this.IsNextArrowVisible,
            IsPrevArrowVisible = this.IsPrevArrowVisible,
            CurrentMessage = CurrentMessage
        };
    }
}
