using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SocialPlatforms;
using Xunit;

[Collection("Game")]
public class ManagersTests
{
	static void Begin()
	{
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
		Headless.Engine.Reset();
		Strings.Render();
		// A first launch: no saved data in memory or on disk.
		typeof(Singleton<PersistentData>).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Singleton<PersistentData>.Instance.Load();
		SocialManager.Instance.CurrentConfig = new Config.Android();
	}

	static void StepUntil(Func<bool> done)
	{
		for (int i = 0; i < 60 && !done(); i++)
		{
			Headless.Engine.Step();
		}
		Assert.True(done());
	}

	[Fact]
	public void ReportedScoreComesBackDecodedWithClassAndGems()
	{
		Begin();
		Session.Instance.Reset();
		Session.Instance.Hero = new Hero() { HeroClass = HeroClass.priest };
		Session.Instance.CurrentClass = HeroClass.priest;
		Session.Instance.MonstersDefeated = 4;
		Session.Instance.BossesDefeated = 1;
		int gems = Stats.GemsEarned();

		ScoreReporter.ReportScore();

		var controller = new ScoresController();
		IScore[] loaded = null;
		controller.ScoresLoaded += scores => loaded = scores;
		ScoresState state = controller.GetScores(new ScoresState(), null);
		StepUntil(() => loaded != null);
		state = controller.UpdateWithScores(state, loaded);
		controller.Destroy();

		Assert.Contains(state.GlobalScores.Cast<Score>(), score => score.value == gems && score.HeroClass == HeroClass.priest);
		Assert.Contains(PersistentData.Instance.LocalScores, score => score.value == gems && score.HeroClass == HeroClass.priest);
		Session.Instance.Reset();
	}

	[Fact]
	public void ReportedWinAchievementUnlocksThatClassDifficulty()
	{
		Begin();
		Assert.Equal(-1, PersistentData.Instance.RogueDifficulty);
		BaseSocial social = SocialManager.Instance.CurrentSocial;
		string id = SocialManager.Instance.CurrentConfig.GetAchievementId(Config.ACHIEVEMENT_WIN_ROGUE);

		social.NotifyAchievementCompleted(id);
		IAchievement[] loaded = null;
		BaseSocial.OnAchievementsLoadedHandler onLoaded = achievements => loaded = achievements;
		social.AchievementedLoaded += onLoaded;
		social.LoadAchievements();
		StepUntil(() => loaded != null);
		social.AchievementedLoaded -= onLoaded;

		Assert.Contains(loaded, achievement => achievement.id == id && achievement.completed);
		PersistentData.Instance.SyncDifficultyLevelWithAchievements(loaded);
		Assert.Equal(0, PersistentData.Instance.RogueDifficulty);
		Assert.Equal(0, PersistentData.Instance.HeroIdToDifficultyMap["rogue"]);
		Assert.Equal(-1, PersistentData.Instance.MageDifficulty);
	}
}
