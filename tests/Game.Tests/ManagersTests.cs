using System.Linq;
using UnityEngine.SocialPlatforms;
using Xunit;

[Collection("Game")]
public class ManagersTests
{
	// A first launch: no saved data in memory or on disk.
	public ManagersTests()
	{
		GameBoot.Reset();
		Strings.Render();
		PersistentData.Instance.Load();
		SocialManager.Instance.CurrentConfig = new Config.Android();
	}

	[Fact]
	public void ReportedScoreComesBackDecodedWithClassAndGems()
	{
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
		Commands.RunUntilIdle();
		state = controller.UpdateWithScores(state, loaded);
		controller.Destroy();

		Assert.Contains(state.GlobalScores.Cast<Score>(), score => score.value == gems && score.HeroClass == HeroClass.priest);
		Assert.Contains(PersistentData.Instance.LocalScores, score => score.value == gems && score.HeroClass == HeroClass.priest);
	}

	[Fact]
	public void ReportedWinAchievementUnlocksThatClassDifficulty()
	{
		Assert.Equal(-1, PersistentData.Instance.RogueDifficulty);
		BaseSocial social = SocialManager.Instance.CurrentSocial;
		string id = SocialManager.Instance.CurrentConfig.GetAchievementId(Config.ACHIEVEMENT_WIN_ROGUE);

		social.NotifyAchievementCompleted(id);
		IAchievement[] loaded = null;
		social.AchievementedLoaded += achievements => loaded = achievements;
		social.LoadAchievements();
		Commands.RunUntilIdle();

		Assert.Contains(loaded, achievement => achievement.id == id && achievement.completed);
		PersistentData.Instance.SyncDifficultyLevelWithAchievements(loaded);
		Assert.Equal(0, PersistentData.Instance.RogueDifficulty);
		Assert.Equal(0, PersistentData.Instance.HeroIdToDifficultyMap["rogue"]);
		Assert.Equal(-1, PersistentData.Instance.MageDifficulty);
	}
}
