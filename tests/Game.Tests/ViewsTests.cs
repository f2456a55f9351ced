using System.Collections.Generic;
using Headless;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class ViewsTests
{
	class KeyRecorder : InputState
	{
		public List<KeyCode> Keys = new List<KeyCode>();

		public override void OnKeyPress(KeyCode key)
		{
			Keys.Add(key);
		}
	}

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
	public void KeyPressesReachTheStateOnTopOfTheInputStack()
	{
		var input = InputManager.Instance;
		var below = new KeyRecorder();
		var top = new KeyRecorder();
		input.SetState(below);
		input.PushState(top);
		new GameObject("battle").AddComponent<BattleApp>();
		Engine.Step();

		Engine.PressKey(KeyCode.D);
		Engine.Step();
		input.PopState();
		Assert.Same(below, input.State);
		Engine.PressKey(KeyCode.A);
		Engine.Step();
		Assert.Equal(new[] { KeyCode.D }, top.Keys);
		Assert.Equal(new[] { KeyCode.A }, below.Keys);

		input.PushState(new NoopState());
		input.SetState(top);
		input.PopState();
		Assert.IsType<NoopState>(input.State);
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
