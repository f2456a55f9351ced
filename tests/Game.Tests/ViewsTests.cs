using Headless;
using UnityEngine;
using UnityEngine.EventSystems;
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

	[Fact]
	public void ABubbleWithoutContentBouncesInAndGoesAfterItsDuration()
	{
		var bubble = SpeechBubble.Show(null, 2f);
		Step(30);
		Assert.Equal(Vector3.one, bubble.transform.localScale);
		Step(45);
		Assert.True(bubble == null);
	}

	[Fact]
	public void ATooltipGivesWayToTheNextAndADismissCancelsAPendingOne()
	{
		var tooltips = TooltipManager.Instance;
		tooltips.Show("Fight", "now", true);
		tooltips.Show("Flee", "now", true);
		Assert.Equal("Flee", tooltips.CurrentTooltip.Title.text);

		// Dismissed within its 0.1 s delay, a pending tooltip never shows; the next waits its own delay.
		tooltips.Show("Shop", "later");
		Step(2);
		tooltips.Dismiss();
		tooltips.Show("Rest", "later");
		Step(2);
		Assert.Null(tooltips.CurrentTooltip);
		Step(2);
		Assert.Equal("Rest", tooltips.CurrentTooltip.Title.text);

		// After an immediate show, the earlier pending tooltip does not come up as well.
		tooltips.Dismiss();
		tooltips.Show("Shop", "later");
		tooltips.Dismiss();
		tooltips.Show("Camp", "now", true);
		var shown = tooltips.CurrentTooltip;
		Step(6);
		Assert.Same(shown, tooltips.CurrentTooltip);
	}

	/// <summary>The monster's shown swipe moves its card the full distance to that side
	/// and tilts it as a drag there does, wherever the card starts.</summary>
	[Fact]
	public void AShownSwipeMovesTheCardTheFullDistanceAndTiltsItThatWay()
	{
		foreach (var (x, direction) in new[] { (0f, -1), (50f, 1) })
		{
			var card = new GameObject("card");
			card.AddComponent<CanvasGroup>();
			var view = card.AddComponent<ChoiceView>();
			card.transform.position = view.StartPosition = new Vector3(x, 0, 0);
			view.ShowMockSwipePosition(direction);
			Assert.Equal(x + direction * 100, card.transform.position.x);
			Assert.Equal(Quaternion.Euler(0, 0, -direction * 10), card.transform.rotation);
		}
	}

	/// <summary>A compass let go past the threshold selects once; finished, it takes no
	/// further selection.</summary>
	[Fact]
	public void AFinishedCompassIgnoresALaterSwipe()
	{
		var compass = new GameObject("compass").AddComponent<Compass>();
		int swipes = 0;
		compass.AddSwipeHandler(direction => swipes++);
		Engine.SetMouse(new Vector3(400, 0, 0));
		compass.OnEndDrag(new PointerEventData());
		compass.Finish();
		compass.OnDrag(new PointerEventData());
		compass.OnEndDrag(new PointerEventData());
		Assert.Equal(1, swipes);
	}
}
