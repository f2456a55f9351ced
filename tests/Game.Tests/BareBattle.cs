using UnityEngine;

// A bare battle on the hero's turn: the BattleApp (its Start, the new-game setup, kept off), the
// hero attacking the monster, both with their views, a fresh recap, the minion counter the
// summons refresh and the layers the cards and floating texts go to.
public abstract class BareBattle
{
	protected readonly BattleApp _app;
	protected readonly Hero _hero;
	protected readonly Monster _monster;

	protected BareBattle()
	{
		GameBoot.Reset();
		Strings.Render();
		foreach (var layer in new[] { "layer_foreground", "layer_close", "layer_overlay" })
		{
			new GameObject(layer);
		}
		_app = Build<BattleApp>();
		_app.enabled = false;
		Build<MinionOverlayView>();
		_hero = NewUnit(new Hero(), "hero");
		_monster = NewUnit(new Monster(), "goblin");
		Session.Instance.Hero = _hero;
		Session.Instance.CurrentRecap = new Recap();
		_app.CurrentPlayer = _hero;
		_app.CurrentTarget = _monster;
		_app.CurrentMonster = _monster;
	}

	protected static T Build<T>() where T : Component
	{
		return Object.Instantiate(Resources.Load<GameObject>("prefabs/" + typeof(T).Name.ToLower())).GetComponent<T>();
	}

	static T NewUnit<T>(T unit, string id) where T : Unit
	{
		unit.Name = unit.Id = unit.SpriteName = id;
		unit.Hp = new Stat(100);
		unit.Stamina = new Stat(20);
		Build<UnitView>().Attach(unit);
		return unit;
	}

	protected static void Step(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			Headless.Engine.Step();
		}
	}
}
