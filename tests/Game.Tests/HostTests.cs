using Headless;
using Xunit;

[Collection("Game")]
public class HostTests
{
	[Fact]
	public void FirstSceneLoadsTheMainMenuAndStartShowsTheHeroChoice()
	{
		GameBoot.Boot();

		Assert.Equal(Scenes.MAIN_MENU, Engine.ActiveScene);
		string menu = Commands.Run("screen");
		foreach (var button in new[] { "StartButton", "ShopButton", "ScoresButton", "CreditsButton", "SettingsButton" })
			Assert.Contains(button + " [button]", menu);

		Commands.Run("click StartButton");
		string heroes = Commands.Run("screen");
		Assert.Contains("ChooseHeroDialog", heroes);
		Assert.Contains("Name \"Warrior\"", heroes);
		Assert.DoesNotContain("StartButton", heroes);
		Assert.Empty(GameBoot.Exceptions);
	}
}
