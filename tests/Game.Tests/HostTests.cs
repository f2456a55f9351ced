using System;
using System.Collections.Generic;
using System.IO;
using Headless;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class HostTests
{
	[Fact]
	public void FirstSceneLoadsTheMainMenuAndStartShowsTheHeroChoice()
	{
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
		Engine.Reset();
		Timeline.Instance.ClearQueue();
		var exceptions = new List<string>();
		Application.logMessageReceived += (condition, stackTrace, type) =>
		{
			if (type == LogType.Exception)
				exceptions.Add(condition);
		};

		HostScenes.Register();
		Engine.Boot(HostScenes.First);
		Commands.RunUntilIdle();

		Assert.Equal(Scenes.MAIN_MENU, Engine.ActiveScene);
		string menu = Commands.Run("screen");
		foreach (var button in new[] { "StartButton", "ShopButton", "ScoresButton", "CreditsButton", "SettingsButton" })
			Assert.Contains(button + " [button]", menu);

		Commands.Run("click StartButton");
		string heroes = Commands.Run("screen");
		Assert.Contains("ChooseHeroDialog", heroes);
		Assert.Contains("Name \"Warrior\"", heroes);
		Assert.DoesNotContain("StartButton", heroes);
		Assert.Empty(exceptions);
	}
}
