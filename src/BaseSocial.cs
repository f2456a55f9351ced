/*
 * Wraps a social platform behind one event-based API. Subclasses supply the platform-specific
 * authenticate, score, user and score-reporting calls, and this class passes its own protected
 * handlers to them as completion callbacks. Those handlers log the result and raise the public
 * events. Score and achievement loading check authentication first; if needed, they start it and
 * store a retry action that runs only after successful authentication. Achievement progress goes
 * straight to Unity's Social API, and loaded user profiles are added to a shared UserProfileCache.
 */
using System;
using UnityEngine.SocialPlatforms;
using UnityEngine;

public abstract class BaseSocial
{
	public delegate void OnScoresLoadedHandler(IScore[] scores);
	public event OnScoresLoadedHandler ScoresLoaded;

	public delegate void OnAchievementsLoadedHandler (IAchievement[] achievements);

	public event OnAchievementsLoadedHandler AchievementedLoaded;

	public delegate void OnUsersLoadedHandler();
	public event OnUsersLoadedHandler UsersLoaded;

	public delegate void OnAuthenticatedHandler(bool success);
	public event OnAuthenticatedHandler Authenticated;

	public delegate void OnErrorLoadingScoresHandler();
	public event OnErrorLoadingScoresHandler ErrorLoadingScores;



	public abstract bool IsAuthenticated();

	// Since Authenticate is nondeterministic, any function that requires authentication needs to get a call back from inside Authenticate
	protected Action _afterAuthentication;
	public virtual void Authenticate(Action afterAuthentication = null){
		_afterAuthentication = afterAuthentication;
		PlatformSpecificAuthenticate(OnAuthenticated);
	}


	public abstract void PlatformSpecificAuthenticate(Action<bool> onAuthenticate);

	/// <summary>
	/// On failure the pending action is neither run nor cleared, but listeners still get
	/// Authenticated(false).
	/// </summary>
	protected void OnAuthenticated(bool success){

		LogView.Instance.LogMessage("Authentication: " + success );
		if( _afterAuthentication != null && success ){
			LogView.Instance.LogMessage("Calling post-authentication success method");
			_afterAuthentication();
			// Clearing after the call stops a later successful authentication from running the
			// same retry again.
			_afterAuthentication = null;	// We don't want to call this twice
		}

		if ( Authenticated != null ){
			Authenticated(success);
		}
	}

	public void GetScores(string leaderboardId)
	{
		LogView.Instance.LogMessage("Attempting to get scores for " + leaderboardId );
		// Authenticate
		// if authenticated, get scores
		if (!this.IsAuthenticated()){
			LogView.Instance.LogMessage("Player must authenticate before getting scores");
			// The retry calls GetScores again, which checks IsAuthenticated once more before
			// fetching from the platform.
			this.Authenticate(()=> {
				this.GetScores(leaderboardId);
			});
		}
		else{
			LogView.Instance.LogMessage("Getting scores immediately, since player is already authenticated");
			PlatformSpecificGetScores(leaderboardId,OnScoresLoaded);
		}
	}

	public abstract void PlatformSpecificGetScores(string leaderboardId, Action<IScore[]> onScoresLoaded)
	;

	protected void OnScoresLoaded(IScore[] scores)
	{
		LogView.Instance.LogMessage(scores.Length + " scores were retrieved");
		if (ScoresLoaded != null)
		{
			ScoresLoaded(scores);
		}
	}


	public void LoadUsers(string[] userIds)
	{
		LogView.Instance.LogMessage("Requesting information about users");
		// Passing OnUsersLoaded means the cache is filled before any UsersLoaded listener runs.
		PlatformSpecificLoadUsers(userIds,this.OnUsersLoaded);
	}

	protected void OnUsersLoaded (IUserProfile[] profiles)
	{
		LogView.Instance.LogMessage("Load users finished with " + profiles.Length + " users");
		foreach (var profile in profiles)
		{
			// UsersLoaded carries no profiles, so listeners must read the loaded users from this
			// cache.
			Singleton<UserProfileCache>.Instance.Add(profile);
		}
		if (UsersLoaded != null)
		{
			UsersLoaded();
		}
	}


	public abstract void PlatformSpecificLoadUsers(string[] userIds, Action<IUserProfile[]> onUserProfilesLoaded);
	



	public void ReportScore(long score, string leaderboardId)
	{
		LogView.Instance.LogMessage("Reporting a score to " + leaderboardId + " of " + score);
		PlatformSpecificReportScore(score, leaderboardId, OnScoreReported);

	}

	public abstract void PlatformSpecificReportScore(long score, string leaderboardId, Action<bool> onScoreReported);

	protected void OnScoreReported(bool success)
	{
		LogView.Instance.LogMessage("Logged score? " + success);

	}


	/// <summary>
	/// Subclasses call this from their platform code to raise ErrorLoadingScores after logging.
	/// </summary>
	protected void OnErrorLoadingScores()
	{
		LogView.Instance.LogMessage("Failed to retrieve scores");
		if (ErrorLoadingScores != null)
		{
			ErrorLoadingScores();
		}
	}

	/// <summary>
	/// Goes through Unity's Social API rather than a platform hook, and the result is passed to
	/// OnProgressReported, which ignores it.
	/// </summary>
	public void ReportProgress(string achievementId, float progress)
	{
		Social.ReportProgress(achievementId, progress, this.OnProgressReported);
	}

	public void NotifyAchievementCompleted(string achievementId)
	{
		// Unity treats progress as a percentage, so 100.0 marks the achievement fully complete.
		this.ReportProgress (achievementId, 100.0f);
	}

	private void OnProgressReported(bool success)
	{

	}

	public void LoadAchievements()
	{
		Debug.Log ("LoadAchievements was called");
		LogView.Instance.LogMessage ("LoadAchievements() in BaseSocial called");
		if (!this.IsAuthenticated()){
			LogView.Instance.LogMessage("Player must authenticate before getting achievements");
			this.Authenticate(()=> {
				this.LoadAchievements();
			});
		}
		else{
			LogView.Instance.LogMessage("Getting achievements immediately, since player is already authenticated");
			// Uses Unity's Social API directly; the PlatformSpecificLoadAchievements hook below is
			// never called by this class.
			Social.LoadAchievements(OnAchievementsLoaded);
		} 
	}

	public void OnAchievementsLoaded(IAchievement[] achievements)
	{
		LogView.Instance.LogMessage ("Received achievements");
		LogView.Instance.LogMessage (achievements.Length + " achievements received");
		// Listeners are notified before the per-achievement log lines are written.
		if (AchievementedLoaded != null) {
			AchievementedLoaded (achievements);
			LogView.Instance.LogMessage("notified someone about the achievements");

		}
		foreach (var achievement in achievements) {
			LogView.Instance.LogMessage ("achievement loaded: " + achievement.id + " " + achievement.completed + " " + achievement.percentCompleted);
		}	
	}

	public virtual void PlatformSpecificLoadAchievements(){}


}
