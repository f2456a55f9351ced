/*
 * Writes a ScoresState onto a ScoresView. That covers the arrow buttons, subtitle, loading
 * message, a plain-text score list, and one row per visible score. Each Bind destroys the rows
 * already in the chosen container and builds them again, so it can run on every state change.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class ScoresRenderer : WidgetRenderer<ScoresState, ScoresView>
{
    public ScoresRenderer()
    {
    }

    public override void Bind(ScoresState state, ScoresView view)
    {
        var tempString = string.Empty;

        // The text list appears only after all data has loaded. It has one name-and-value line per
        // global score whose user has a cached profile, and scores without a profile are skipped.
        if (state.GlobalScores != null && state.IsAllDataFinishedLoading)
        {
            foreach (var score in state.GlobalScores)
            {
                if (Singleton<UserProfileCache>.Instance.GetProfile(score.userID) == null)
                {
                    continue;
                }

                tempString += Singleton<UserProfileCache>.Instance.GetProfile(score.userID).userName + " " + score.value + "\n";
            }
        }

        view.NextScoreButton.gameObject.SetActive(state.IsNextArrowVisible);
        view.PrevScoreButton.gameObject.SetActive(state.IsPrevArrowVisible);

        view.TempText.text = tempString;
        // The loading text shows only while data is still loading and the state allows the
        // message. The controller allows it in global mode.
        view.LoadingText.gameObject.SetActive(!state.IsAllDataFinishedLoading && state.ShouldShowCurrentMessage);
        view.SubtitleText.text = state.CurrentScoreMode == ScoresView.ScoreType.Local ? Strings.SCORE_MODE_LOCAL : Strings.SCORE_MODE_GLOBAL;
        view.LoadingText.text = state.CurrentMessage;

        var container = view.LocalScoreContainer;

        view.GlobalStoreContainer.gameObject.SetActive(false);
        view.LocalScoreContainer.gameObject.SetActive(false);

        // The container is chosen by reference equality. The global container is used only when
        // VisibleScores is the same array object as GlobalScores. When both are null, they also
        // compare equal, so the global container is shown.
        if (state.VisibleScores == state.GlobalScores)
        {
            container = view.GlobalStoreContainer;
        }

        container.gameObject.SetActive(true);

        //Clean up
        var childrenToDestroy = new List<Transform>();

        // Children are collected into a list first and destroyed afterwards, so the loop does not
        // walk the hierarchy while removing from it.
        foreach (Transform child in container.gameObject.transform)
        {
            childrenToDestroy.Add(child);
        }

        childrenToDestroy.ForEach(child => { Destroy(child.gameObject); });

        // Ranks are numbered from 1 in array order and written onto the score objects themselves.
        // Since Copy shares arrays, every state referring to that array sees the new ranks.
        var rank = 1;

        if (state.VisibleScores != null)
        {
            foreach (var score in state.VisibleScores)
            {
                (score as Score).rank = rank++;
                var scoreRow = ScoreRowView.Create(score as Score);
                scoreRow.gameObject.transform.SetParent(container.transform);
            }
        }
    }
}
