using Headless;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class ViewsTests : BareBattle
{
	[Fact]
	public void ADestroyedUnitViewNoLongerShowsItsUnitsChanges()
	{
		Step(1);
		Object.Destroy(_hero.View.gameObject);
		Step(1);
		_hero.Hp.Set(3);
		_hero.Deck.AddCard(AbilityFactory.Slash());
		Assert.Equal("100/100", _hero.View.HealthText.text);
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
