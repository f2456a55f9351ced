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
}
