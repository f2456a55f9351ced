// The three scenes as the Unity project holds them, for the stand-in engine: each builder makes
// the objects, names and components the code finds there and wires the references that must point
// at one particular scene object; Engine.Build fills the rest with placeholders. Also declared here
// is what placeholders can't know: the inspector array lengths the code indexes, the types the game
// adds itself, and the events each Animator state's clip fires.
using Headless;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class HostScenes
{
	/// <summary>Build index 0: the scene the player opens with.</summary>
	public const string First = "Preloader";

	public static void Register()
	{
		Engine.RegisterScene(First, BuildPreloader);
		Engine.RegisterScene(Scenes.MAIN_MENU, BuildMainMenu);
		Engine.RegisterScene(Scenes.GAME_SCENE, BuildGameScene);

		Engine.SetArrayLength(typeof(Arm), "Claws", 3);
		Engine.SetArrayLength(typeof(DustExplosion), "Dusts", 4);
		Engine.SetArrayLength(typeof(DifficultySelectionView), "ChallengeButtons", 5);
		Engine.SetArrayLength(typeof(DifficultySelectionView), "ChallengeText", 5);
		Engine.SetArrayLength(typeof(DifficultySelectionView), "BlueRunes", 5);
		Engine.SetArrayLength(typeof(MapView), "LocationAnchors", 2);
		Engine.SetArrayLength(typeof(ShopFolio), "PriceAnchors", 3);
		Engine.SetArrayLength(typeof(ShopFolio), "CardAnchors", 3);
		Engine.SetArrayLength(typeof(TwoChoiceView), "Anchors", 2);
		Engine.SetArrayLength(typeof(TodoView), "Items", 4);
		// One icon a charge; spells hold at most 3.
		Engine.SetArrayLength(typeof(AbilityCard), "ChargeIcons", 3);

		// Added by the game (and null-checked) rather than carried by prefabs; the singletons make
		// their own objects; the unit and deck views are made from their own prefabs and assigned
		// (BattleApp.HeroView, ConfirmHeroDialog.SelectedHero, LockedAbility.AbilityIcon...); MainMenu
		// finds the scene's scores view by name; the shop's purchase dialog is made on a tap
		// (SelectCardDialog.Show), not carried by its prefab.
		Engine.NeverAutoAdd(typeof(ChoiceView), typeof(ChoiceWidget), typeof(DraggableView), typeof(Rock), typeof(BubbleStream),
			typeof(Float), typeof(Jitter), typeof(Pulse), typeof(Shake),
			typeof(CoroutineHandler), typeof(ResourceCache), typeof(SoundManager), typeof(LogView),
			typeof(UnitView), typeof(CardDeckView), typeof(EncounterDeckView), typeof(AbilityCard), typeof(ScoresView), typeof(SelectCardDialog));

		// The settings prefab's hidden spot that, pressed 21 times, shows the debug buttons.
		Engine.SetPrefabParts(typeof(SettingsView), settings =>
			Child(settings.gameObject, "DebugTrigger").AddComponent<DebugTrigger>().SettingsView = (SettingsView)settings);
		// The game-over screens' animator starts in its entrance state (Unity plays the default state).
		foreach (var screen in new[] { typeof(VictoryScreen), typeof(DefeatScreen) })
			Engine.SetPrefabParts(screen, s => s.GetComponent<Animator>().Play("entrance"));
		// The chest prefab keeps its script (and animator) on a child named "chest" (Chest.Show).
		Engine.SetPrefabParts(typeof(Chest), chest =>
			Engine.Build(Child(chest.gameObject, "chest")).AddComponent<Chest>());
		// The minion overlay carries its help spot (ShowMinionOverlayHelp: a tap shows the minion speech).
		Engine.SetPrefabParts(typeof(MinionOverlayView), overlay =>
			Child(overlay.gameObject, "MinionHelp").AddComponent<ShowMinionOverlayHelp>());
		// The lich's doom tracker holds its row of token images, one for each Doom in the lich's
		// deck (monster_cards.txt): 2.
		Engine.SetPrefabParts(typeof(DoomTracker), tracker =>
		{
			for (int i = 0; i < 2; i++)
				Child(((DoomTracker)tracker).DoomTokenContainer, "DoomToken").AddComponent<Image>();
		});
		// The buff stone carries the hold-for-tooltip script on its icon and number, with its own
		// buff/debuff sticker (StoneView.Show attaches the effect).
		Engine.SetPrefabParts(typeof(StoneView), stone =>
		{
			var icon = stone.gameObject.AddComponent<BuffIcon>();
			icon.Icon = ((StoneView)stone).Icon;
			icon.Number = ((StoneView)stone).Text;
			icon.Sticker = Child(stone.gameObject, "Sticker").AddComponent<Image>();
		});

		// The arm (ArmAnimationListener on Arm.ArmRoot): the swipe starts the sweep, hits the table,
		// then ends the clearing task. The grab only reaches.
		Engine.SetAnimatorEvents("swipe", (0.2f, "NotifySwipeBegin"), (0.4f, "NotifyTableHit"), (0.8f, "NotifyAnimationComplete"));
		Engine.SetAnimatorEvents("grab", (0.8f, "NotifyAnimationComplete"));
		Engine.SetAnimatorEvents("exit", (0.5f, "OnExitAnimationComplete"));
		Engine.SetAnimatorEvents("dismiss", (0.5f, "OnDismissAnimationComplete"));
		// DecisionView stops its entrance at once; the game-over screens' entrance (their default
		// state) ends in BaseGameOverScreen.OnAnimationComplete.
		Engine.SetAnimatorEvents("entrance", (1f, "OnAnimationComplete"));
	}

	static GameObject Child(GameObject parent, string name)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	static void BuildEventSystem()
	{
		new GameObject("EventSystem").AddComponent<EventSystem>();
	}

	// GameData first: its Awake loads strings, the save and the data before Preloader starts.
	static void BuildPreloader()
	{
		Engine.Build(new GameObject("GameData", typeof(GameData)));
		Engine.Build(new GameObject("Preloader", typeof(Preloader)));
		BuildEventSystem();
	}

	// Under Root (swept by ClearTableTask): the table, build info, menu, scores and the layers the
	// dialogs and hero cards go to. The settings button stays outside, over the hero choice.
	static void BuildMainMenu()
	{
		var scene = new GameObject("MainMenuScene");
		var mainMenuScene = scene.AddComponent<MainMenuScene>();
		var root = mainMenuScene.Root = Child(scene, "root");
		Child(root, "table");
		mainMenuScene.BuildInfo = Child(root, "build_info").AddComponent<Text>();
		Child(root, "MainMenu").AddComponent<MainMenu>();
		Child(root, ScoresView.GAMEOBJECT_NAME).AddComponent<ScoresView>();
		Child(root, "layer_foreground");
		Child(root, "layer_overlay");
		Engine.Build(scene);
		BuildGemOverlay();
		BuildEventSystem();
	}

	static void BuildGemOverlay()
	{
		var gems = new GameObject("GemOverlayView", typeof(CanvasGroup));
		gems.AddComponent<GemOverlayView>().CanvasGroup = gems.GetComponent<CanvasGroup>();
		Engine.Build(gems);
	}

	// BattleApp's layers (LayerRoot is what the floor change sweeps), the table the bottom bar sits
	// in front of, the coin stack, and the debug console its exception handler opens.
	static void BuildGameScene()
	{
		var app = new GameObject("BattleApp");
		var battleApp = app.AddComponent<BattleApp>();
		var layers = battleApp.LayerRoot = new GameObject("layer_root");
		battleApp.LayerBackground = Child(layers, "layer_background");
		Child(battleApp.LayerBackground, "table");
		battleApp.LayerForeground = Child(layers, "layer_foreground");
		battleApp.LayerClose = Child(layers, "layer_close");
		battleApp.LayerModal = Child(layers, "layer_overlay");
		battleApp.GoldStackAnchor = Child(app, "GoldStackAnchor");
		battleApp.GoldStackAnchor.AddComponent<CoinStack>();
		var console = battleApp.DebugConsole = Child(app, "DebugConsole");
		console.AddComponent<DebugConsole>();
		console.AddComponent<TimelineLogProvider>();
		battleApp.Stacktrace = Child(console, "Stacktrace").AddComponent<Text>();
		console.SetActive(false);
		Engine.Build(app);
		Engine.Build(layers);
		BuildGemOverlay();
		BuildEventSystem();
	}
}
