/*
 * Implements each platform hook of BaseSocial by forwarding it to Unity's static Social API and
 * passing its callback straight through.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// The social service over Unity's Social API, which signs in the platform's local user.
/// </summary>
public class UnitySocial : BaseSocial
{
	public override bool IsAuthenticated()
	{
		// Reads the local user's sign-in state each time it is asked.
		return Social.localUser.authenticated;
	}

	public override void PlatformSpecificAuthenticate(Action<bool> onAuthenticate)
	{
		Social.localUser.Authenticate(onAuthenticate);
	}

	public override void PlatformSpecificGetScores(string leaderboardId, Action<IScore[]> onScoresLoaded)
	{
		// The callback gets the leaderboard's scores as an array once Unity loads them.
		Social.LoadScores(leaderboardId, onScoresLoaded);
	}

	public override void PlatformSpecificLoadUsers(string[] userIds, Action<IUserProfile[]> onUserProfilesLoaded)
	{
		Social.LoadUsers(userIds, onUserProfilesLoaded);
	}

	public override void PlatformSpecificReportScore(long score, string leaderboardId, Action<bool> onScoreReported)
	{
		// The callback receives whether the report succeeded.
		Social.ReportScore(score, leaderboardId, onScoreReported);
	}
}
