using System.Collections.Generic;

/// <summary>
/// Holds the platform's ids (CurrentConfig) and the social service that uses them (CurrentSocial).
/// </summary>
public class SocialManager : Singleton<SocialManager>
{
	/// <summary>
	/// Platform ids of the leaderboard and of each internal achievement key.
	/// </summary>
	public abstract class Config
	{
		public string LeaderboardId;
		private Dictionary<string, string> _achievementIds = new Dictionary<string, string>();

		protected void AddAchievement(string key, string platformId)
		{
			_achievementIds.Add(key, platformId);
		}

		public string GetAchievementId(string key)
		{
			return _achievementIds[key];
		}
	}

	public Config CurrentConfig { get; set; }

	public BaseSocial CurrentSocial { get; private set; }

	public SocialManager()
	{
		CurrentSocial = new UnitySocial();
	}
}
