using Headless;
using UnityEngine;
using UnityEngine.EventSystems;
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

	/// <summary>Issue 23: the monster's shown swipe moves its card the full distance to that side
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

	/// <summary>Issue 23: a compass let go past the threshold selects once; finished, it takes no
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
