// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms): the platform
// sign-in, leaderboard and achievement service is not rebuilt. The local player signs in, and
// scores and achievements reported in this run are kept and returned by the loads. Like a real
// service, every answer comes on a later frame, never inside the call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string userName { get; }
		string id { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
	}

	public interface IScore
	{
		string leaderboardID { get; set; }
		long value { get; set; }
		DateTime date { get; }
		string formattedValue { get; }
		string userID { get; }
		int rank { get; }
		void ReportScore(Action<bool> callback);
	}

	public interface IAchievement
	{
		string id { get; set; }
		double percentCompleted { get; set; }
		bool completed { get; }
	}
}

namespace UnityEngine.SocialPlatforms.Impl
{
	public class LocalUser : ILocalUser
	{
		public string userName { get; } = Environment.UserName;
		public string id { get; } = "local:" + Environment.UserName;
		public bool authenticated { get; internal set; }

		public void Authenticate(Action<bool> callback)
		{
			Social.Later(() =>
			{
				authenticated = true;
				Debug.Log("Social stand-in: signed in as local player " + userName);
				callback?.Invoke(true);
			});
		}
	}

	public class Score : IScore
	{
		public string leaderboardID { get; set; }
		public long value { get; set; }
		public DateTime date { get; set; }
		public string formattedValue { get; set; }
		public string userID { get; set; }
		public int rank { get; set; }

		public void ReportScore(Action<bool> callback)
		{
			Social.ReportScore(value, leaderboardID, callback);
		}
	}

	public class Achievement : IAchievement
	{
		public string id { get; set; }
		public double percentCompleted { get; set; }
		public bool completed { get { return percentCompleted >= 100.0; } }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		static readonly LocalUser _localUser = new LocalUser();
		static readonly List<Score> _scores = new List<Score>();
		static readonly Dictionary<string, Achievement> _achievements = new Dictionary<string, Achievement>();

		public static ILocalUser localUser { get { return _localUser; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			_scores.Add(new Score { leaderboardID = board, value = score, date = DateTime.Now, formattedValue = score.ToString(), userID = _localUser.id });
			Later(() => callback?.Invoke(true));
		}

		// The board's scores, best first, ranked from 1.
		public static void LoadScores(string leaderboardID, Action<IScore[]> callback)
		{
			var board = _scores.Where(s => s.leaderboardID == leaderboardID).OrderByDescending(s => s.value).ToArray();
			for (int i = 0; i < board.Length; i++)
				board[i].rank = i + 1;
			Later(() => callback(board));
		}

		// Only the local player's profile is known here; other ids are left out.
		public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
		{
			IUserProfile[] profiles = userIDs.Where(id => id == _localUser.id).Select(id => (IUserProfile)_localUser).ToArray();
			Later(() => callback(profiles));
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Achievement achievement;
			if (!_achievements.TryGetValue(achievementID, out achievement))
				_achievements[achievementID] = achievement = new Achievement { id = achievementID };
			achievement.percentCompleted = Math.Max(achievement.percentCompleted, progress);
			Later(() => callback?.Invoke(true));
		}

		public static void LoadAchievements(Action<IAchievement[]> callback)
		{
			IAchievement[] achievements = _achievements.Values.ToArray();
			Later(() => callback(achievements));
		}

		public static void ShowAchievementsUI()
		{
			Debug.Log("Social stand-in: achievements UI: " + (_achievements.Count == 0 ? "none yet" : string.Join(", ", _achievements.Values.Select(a => a.id + " " + a.percentCompleted + "%"))));
		}

		// Answers run from a coroutine on the service's own object, one frame later. The object
		// lives for the run: when the engine destroys it (Headless.Engine.Reset), the kept sign-in,
		// scores and achievements go with it.
		static Headless.SocialService _service;

		internal static void Later(Action answer)
		{
			if (_service == null)
			{
				var go = new GameObject("Social (stand-in service)");
				Object.DontDestroyOnLoad(go);
				_service = go.AddComponent<Headless.SocialService>();
			}
			_service.StartCoroutine(Answer(answer));
		}

		static IEnumerator Answer(Action answer)
		{
			yield return null;
			answer();
		}

		internal static void Forget()
		{
			_localUser.authenticated = false;
			_scores.Clear();
			_achievements.Clear();
		}
	}
}

namespace Headless
{
	using UnityEngine;

	internal class SocialService : MonoBehaviour
	{
		void OnDestroy()
		{
			Social.Forget();
		}
	}
}
