using System.Collections.Generic;
using Headless;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class ViewsTests
{
	public ViewsTests()
	{
		GameBoot.Reset();
	}

	[Fact]
	public void SettingsStateChangeRebindsTheView()
	{
		var settings = Prefab<SettingsView>.CreatePrefab(Sprites.PREFAB_UI_PATH);
		settings.Props = new SettingsView.SettingsProps { IsMusicEnabled = true };
		Engine.Step();

		Assert.True(settings.MusicToggle.isOn);
		Assert.False(settings.SoundToggle.isOn);
		Assert.False(settings.DebugButton.gameObject.activeSelf);

		settings.ShowDebug();
		Assert.True(settings.DebugButton.gameObject.activeSelf);
		Assert.True(settings.MusicToggle.isOn);
	}

	[Fact]
	public void DebouncedActionRunsOnceForTwoQuickCalls()
	{
		int runs = 0;
		DebounceHelper.Instance.Debounce("views_test", () => runs++);
		Engine.Step();
		DebounceHelper.Instance.Debounce("views_test", () => runs++);
		Assert.Equal(1, runs);

		for (int i = 0; i < 30; i++)
		{
			Engine.Step();
		}
		DebounceHelper.Instance.Debounce("views_test", () => runs++);
		Assert.Equal(2, runs);
	}
}
