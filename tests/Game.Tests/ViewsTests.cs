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

	[Fact]
	public void ASelectAndConfirmDialogClosedTwiceWhileItSlidesOutClosesOnce()
	{
		GameBoot.StartRun();
		InputState state = InputManager.Instance.State;
		var dialog = SelectAndConfirmDialog.Show(new ShopController());
		int dismissed = 0;
		dialog.Dismissed += () => dismissed++;
		Commands.RunUntilIdle();
		dialog.CloseButton.onClick.Invoke();
		dialog.CloseButton.onClick.Invoke();
		Commands.RunUntilIdle();
		Assert.Equal(1, dismissed);
		Assert.Same(state, InputManager.Instance.State);
		Assert.Empty(GameBoot.Exceptions);
	}
}
