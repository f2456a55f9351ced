using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Keeps the loaded user profiles by user id for the score rows.
/// </summary>
public class UserProfileCache : Singleton<UserProfileCache>
{
	private Dictionary<string, IUserProfile> _profiles = new Dictionary<string, IUserProfile>();

	public void Add(IUserProfile profile)
	{
		_profiles[profile.id] = profile;
	}

	/// <summary>
	/// Null when no profile with that id has been loaded; local scores have no user id (null).
	/// </summary>
	public IUserProfile GetProfile(string userId)
	{
		IUserProfile profile = null;
		if (userId != null)
			_profiles.TryGetValue(userId, out profile);
		return profile;
	}
}
