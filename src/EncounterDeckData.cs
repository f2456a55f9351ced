/*
 * Serializable encounter cards drawn from the encounter deck, each started through Begin or
 * SetupView and closed with BattleApp.Instance.FinishCurrentEncounter. Some open a modal view
 * (difficulty, story, level-up, shop) and finish when the player continues or dismisses it. Others
 * flip a SimpleIconCardView with its ChoiceView disabled, wait in a coroutine, apply an effect
 * such as a potion or XP, and finish on their own. Monster cards wait for a swipe: right queues
 * the battle on the "monster" timeline channel, and left flees. Upgrade and temple cards override
 * ChooseFromDeckBaseEncounter hooks to check a tapped card and then change the hero's deck.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

using UnityEngine;

using Debug = UnityEngine.Debug;

using Random = UnityEngine.Random;

using DG.Tweening;

using FMODUnity;

using Fabric.Crashlytics;


[System.Serializable]
public class DifficultySelectionEncounter : EncounterCard {
	/// <summary>
	/// Kept so the continue handler can destroy the modal view it was created for.
	/// </summary>
	[NonSerialized] DifficultySelectionView _difficultySelectionView;

	public DifficultySelectionEncounter () {
		Title = Strings.ENCOUNTER_COIN_TITLE;
		SpritePath = Sprites.ENCOUNTER_COIN;
		ColorSplash = Colors.COLOR_SPLASH_ORANGE;
	}

	/// <summary>
	/// The decision sound plays before base.Begin runs, and the card registers itself with
	/// BattleApp afterwards.
	/// </summary>
	public override void Begin () {
		RuntimeManager.PlayOneShot(Sounds.DECISION_ENCOUNTER);
		base.Begin();
		BattleApp.Instance.BeginEncounter(this);
	}

	public override void SetupView () {
		_difficultySelectionView = DifficultySelectionView.Create();
		Ui.MoveToModal(_difficultySelectionView.gameObject);

		// The destroy-and-finish work runs inside a DebounceHelper callback keyed "difficulty"
		// rather than directly in the click listener.
		_difficultySelectionView.ContinueButton.onClick.AddListener(() => {

			DebounceHelper.Instance.Debounce("difficulty", () => {

				GameObject.Destroy(_difficultySelectionView.gameObject);
				BattleApp.Instance.FinishCurrentEncounter();
			});
		});

		// The tip needs two things: its persistent flag must be unset, and the hero's class must
		// have a difficulty level above zero available. The four speech messages are shown in
		// order. The flag is then saved so later sessions skip the tip.
		if (!PersistentData.Instance.HasSeenDemonPendantTip && Data.Instance.DifficultyAvailableToCurrentClass(Session.Instance.Hero.HeroClass) > 0) {
			SpeechMessage message = new SpeechMessage(Strings.TUTORIAL_THE_PLOT_THICKENS, Strings.TUTORIAL_THE_PLOT_THICKENS_NOSUB0, null, null, true);
			SpeechManager.Instance.Show(message);
			
			SpeechMessage message2 = new SpeechMessage(Strings.TUTORIAL_THE_PLOT_THICKENS, Strings.TUTORIAL_THE_PLOT_THICKENS_NOSUB1, null, null, true);
			SpeechManager.Instance.Show(message2);

			SpeechMessage message3 = new SpeechMessage(Strings.TUTORIAL_THE_PLOT_THICKENS, Strings.TUTORIAL_THE_PLOT_THICKENS_NOSUB2, null, null, true);
			SpeechManager.Instance.Show(message3);

			SpeechMessage message4 = new SpeechMessage(Strings.TUTORIAL_THE_PLOT_THICKENS, Strings.TUTORIAL_THE_PLOT_THICKENS_NOSUB3, null, null, true);
			SpeechManager.Instance.Show(message4);

			PersistentData.Instance.HasSeenDemonPendantTip = true;
			PersistentData.Instance.Save();
		}


	}

	/// <summary>
	/// Nothing else is set up once the modal view is ready.
	/// </summary>
	public override void AfterViewReady()	{

	}
}

[System.Serializable]
public class FinalBossEncounter : BossEncounter {
	/// <summary>
	/// Guards against queuing the victory task twice if Hp reports 0 more than once.
	/// </summary>
	bool _hasShownVictoryDialog;

	public FinalBossEncounter () {
		// Sets the boss level in the constructor.
		MonsterLevel = 9;
	}

	public override void Begin () {
		base.Begin();

		DoomTracker.Show();
		RuntimeManager.PlayOneShot(Sounds.LICH_APPEARS);

		// Reads BattleApp.Instance.CurrentMonster after base.Begin has returned, so the boss must
		// be the current monster by then.
		BattleApp.Instance.CurrentMonster.Hp.Updated += Hp_Updated;
	}

	/// <summary>
	/// Only an Hp value of exactly 0 counts as victory.
	/// </summary>
	void Hp_Updated (int newValue) {
		if (newValue == 0 &&  !_hasShownVictoryDialog) {
			_hasShownVictoryDialog = true;
			DoomTracker.Instance.Hide();

			// The victory dialog task goes on the "speech" channel of the timeline.
			Timeline.Instance.QueueAction(new AfterFinalBossVictoryTask().SetChannel("speech"));
		}
	}

}

[System.Serializable]
public class FreeUpgradeEncounter : ChooseFromDeckBaseEncounter {
	/// <summary>
	/// Created on each accepted tap and faded out if the player cancels.
	/// </summary>
	[NonSerialized] UpgradeMessage _upgradeMessage;

	public FreeUpgradeEncounter () : base () {
		
		Title = Strings.ENCOUNTER_FREE_UPGRADE_TITLE;
		SpritePath = Sprites.ENCOUNTER_TEMPLE;
		EncounterAction = Strings.FREE_UPGRADE_INFO;
		ColorSplash = Colors.COLOR_SPLASH_GREEN;
		
		_actionController = new CardActionController(Strings.ACTION_UPGRADE);
	}

	/// <summary>
	/// Raises the level on the hero's own copy of the card, looked up by Id, so the change lands in
	/// the session deck. It then clears the selection, closes the deck view and finishes.
	/// </summary>
	protected override void _actionController_ActionTaken ()	{
		_actionController.ActionDialog.Dismiss();
		_showDeckView.IsScrollEnabled = true;

		AbilityData data = Session.Instance.Hero.FindCardById(_selectedCard.Data.Id);
		data.Level++;

		RuntimeManager.PlayOneShot(Sounds.ANVIL);

		_selectedCard = null;

		BattleApp.Instance.DismissDeckView();
		Finish();
	}

	/// <summary>
	/// The base class handles the cancel first, then the upgrade preview fades out.
	/// </summary>
	protected override void _actionController_Canceled () {
		base._actionController_Canceled();
		_upgradeMessage.Fade(false);
	}

	/// <summary>
	/// A tap is refused in two cases: the card can't be upgraded, or its level already equals
	/// Stats.MAX_CARD_LEVEL. For a maxed card the rejection text appears at x 0, at the card's
	/// height and depth.
	/// </summary>
	protected override void DeckView_CardTapped (AbilityCard card) {
		if (!card.Data.CanBeUpgraded) {
			RuntimeManager.PlayOneShot(Sounds.ERROR);
			Ui.ShowSct(card.gameObject, Colors.REJECT, Strings.CANT_UPGRADE);
			return;
		}
	

		if (card.Data.Level == Stats.MAX_CARD_LEVEL) {
			RuntimeManager.PlayOneShot(Sounds.ERROR);
			Vector3 pos = new Vector3(0, card.gameObject.transform.position.y, card.gameObject.transform.position.z);
			Ui.ShowSct(pos, Colors.REJECT, Strings.CARD_LEVEL_MAXED);
			return;
		}

		// Scrolling stays off while a card is selected; a refused card leaves it on.
		_showDeckView.IsScrollEnabled = false;
		_selectedCard = card;

		// Opens the action dialog for the card, anchored at its position inside the deck view.
		_actionController.Select(card, 0, card.gameObject.transform.position, _showDeckView.gameObject);
		

		// The preview is parented to the action dialog so it moves with it. It is zeroed first and
		// then offset by (60, -350) from the dialog's origin.
		_upgradeMessage = UpgradeMessage.DisplayWithAbility(card.Data);

		_upgradeMessage.gameObject.transform.SetParent(_actionController.ActionDialog.gameObject.transform);
		_upgradeMessage.gameObject.transform.localPosition = Vector3.zero;
		_upgradeMessage.gameObject.transform.localPosition += new Vector3(60, -350, 0);

		_upgradeMessage.Fade(true);
	}

	protected override string TopBarTitle {
		get { return Strings.FREE_UPGRADE_TITLE; }
	}

	protected override string TopBarInfo {
		get { return Strings.FREE_UPGRADE_INFO; }
	}
}

[System.Serializable]
public class LevelUpEncounter : EncounterCard {
	[NonSerialized] LevelUpDialog _dialog;

	public LevelUpEncounter () {

	}

	/// <summary>
	/// Does not call base.Begin. It sets the input state and the current encounter itself.
	/// </summary>
	public override void Begin () {
		InputManager.Instance.SetState(new EncounterDelegateInputState());
		BattleApp.Instance.CurrentEncounter = this;

		RuntimeManager.PlayOneShot(Sounds.LEVEL_UP);
		// The dialog shows the level the hero is about to reach, so a level 3 hero sees 4.
		_dialog = Ui.ShowLevelUpdialog(Session.Instance.Hero.Level + 1);
		_dialog.Dismissed += LevelUpEncounter_Dismissed;
	}

	void LevelUpEncounter_Dismissed ()
	{
		Finish();
	}

	/// <summary>
	/// Destroys the dialog before telling BattleApp the encounter is over.
	/// </summary>
	private void Finish () {
		GameObject.Destroy(_dialog.gameObject);
		BattleApp.Instance.FinishCurrentEncounter();
	}
}
[System.Serializable]
public class LevelUpRewardEncounter : ChooseOneEncounter<SimpleIconCardView, RewardCard> {

	public LevelUpRewardEncounter () {
		SpritePath = Sprites.CARD_SWORD;
		Title = Strings.CHOOSE_ONE;
		ColorSplash = Colors.COLOR_SPLASH_GREEN;
	}
	/// <summary>
	/// The selector plays no slam sound and listens for its flip to end.
	/// </summary>
	protected override IChoiceSelector CreateSelector () {
		var selector = SimpleIconCardView.Create().AddChoiceCapability().NoSlamSound();

		(selector as SimpleIconCardView).FlippedAnimationCompleted += LevelUpRewardEncounter_FlippedAnimationCompleted;
		return selector;
	}

	/// <summary>
	/// Once the flip ends, the view's position becomes the ChoiceView's StartPosition.
	/// </summary>
	void LevelUpRewardEncounter_FlippedAnimationCompleted (CardView view) {
		view.GetComponent<ChoiceView>().StartPosition = view.gameObject.transform.position;
	}

	/// <summary>
	/// Reads options 0 and 1, so the generator must return at least two rewards. Option 0 fills the
	/// left side and option 1 the right.
	/// </summary>
	protected override void GenerateOptions () {
		_options.AddRange(Procedural.GenerateLevelUpRewards());

		LeftTitle = _options[0].Title;
		LeftText = _options[0].TooltipText;

		RightTitle = _options[1].Title;
		RightText = _options[1].TooltipText;

	}

	/// <summary>
	/// For an ability reward, a full ability view is nested at the centre of the icon card.
	/// </summary>
	protected override SimpleIconCardView GenerateViewForOption (RewardCard model, int index) {
		var cardView = SimpleIconCardView.Create();

		cardView.Attach(model);

		if (_options[index] is RewardAbilityCard) {
			var rewardCard = _options[index] as RewardAbilityCard;
			var data = rewardCard.Data;
			var abilityCard = Ui.ShowAbilityView(data);
			abilityCard.gameObject.transform.SetParent(cardView.gameObject.transform);
			abilityCard.gameObject.transform.localPosition = Vector3.zero;
		}

		return cardView;
	}

	protected override void ProcessSelectedOption (RewardCard option) {

		option.Choose();
		BattleApp.Instance.FinishCurrentEncounter();
	}
}
[System.Serializable]
public class MonsterEncounter : EncounterCard {
	/// <summary>
	/// Name given to the card view's GameObject.
	/// </summary>
	public static readonly string GAMEOBJECT_NAME = "@monster_encounter";

	
	public string MonsterName;
	public int MonsterLevel;
	/// <summary>
	/// Set once either swipe has been handled. After that, SwipeRight plays a card, SwipeLeft skips
	/// one, and Dragged does nothing.
	/// </summary>
	public bool IsAccepted;
	[NonSerialized] public UnitView MonsterView;

	public MonsterEncounter () {
		Title = Strings.ENCOUNTER_MONSTER;

		LeftTitle = Strings.ENCOUNTER_MONSTER_LEFT_TITLE;
		// The flee text shows Hp.Max times Stats.PERCENT_HEALTH_FOR_FLEE, cut down to an int. For
		// example, a product of 7.8 shows as 7.
		LeftText = string.Format(Strings.ENCOUNTER_MONSTER_LEFT, (int)(Session.Instance.Hero.Hp.Max * Stats.PERCENT_HEALTH_FOR_FLEE));

		RightTitle = Strings.ENCOUNTER_MONSTER_RIGHT_TITLE;

		SpritePath = Sprites.ENCOUNTER_MONSTER;

		ColorSplash = Colors.COLOR_SPLASH_RED;

	}

	/// <summary>
	/// The ChoiceView stays disabled until the flip finishes and the monster exists, so no swipe
	/// can reach SwipeRight or SwipeLeft while MonsterView is still null.
	/// </summary>
	public override void SetupView () {
		InputManager.Instance.SetState(new EncounterDelegateInputState());
		BattleApp.Instance.CurrentEncounter = this;

		ColorSplash = Colors.COLOR_SPLASH_RED;

		View = SimpleIconCardView.Create().AddChoiceCapability().NoSlamSound();
		View.GetComponent<ChoiceView>().IsDisabled = true;

		View.name = GAMEOBJECT_NAME;

		View.Attach(this);
		View.MoveAbovePosition(BattleApp.Instance.CurrentEncounterDeck.TopCard);
		View.Flip();

		View.FlippedAnimationCompleted += View_FlippedAnimationCompleted;

		Ui.MoveToForground(View.gameObject);

		RuntimeManager.PlayOneShot(Sounds.FLIP_CARD);
		RuntimeManager.PlayOneShot(Sounds.ENEMY_APPEARS);
	}

	/// <summary>
	/// Unsubscribes first so only one swipe is handled. A direction of 1 means right, -1 means
	/// left, and any other value is ignored.
	/// </summary>
	void MonsterEncounter_Swiped (int direction) {
		View.GetComponent<ChoiceView>().Swiped -= MonsterEncounter_Swiped;

		if (direction == 1) {
			SwipeRight();
		}
		else if (direction == -1) {
			SwipeLeft();
		}
	}

	/// <summary>
	/// Builds the monster once the card has flipped and makes it BattleApp's current monster. The
	/// monster scales from 0 to 1 over 0.5 s after a 0.5 s delay, and slides from local z -150 to
	/// -50 over 0.3 s.
	/// </summary>
	void View_FlippedAnimationCompleted (CardView view) {
		View.FlippedAnimationCompleted -= View_FlippedAnimationCompleted;
		var monster = GameData.Instance.CreateMonster(MonsterName, MonsterLevel);
		MonsterView = Ui.ShowUnit(monster);
		monster.View.Tapped += View_Tapped;
		BattleApp.Instance.CurrentMonster = monster;

		MonsterView.transform.localScale = Vector3.zero;
		MonsterView.transform.DOScale(1, 0.5f).SetDelay(0.5f);

		MonsterView.MoveAbovePosition(BattleApp.Instance.MonsterBattleAnchor);
		Ui.MoveToForground(MonsterView.gameObject);

		MonsterView.gameObject.LocalZ(-150);
		MonsterView.gameObject.transform.DOLocalMoveZ(-50f, 0.3f);

		MonsterView.gameObject.AddComponent<Float>();

		// The accept text shows MonsterLevel + 1.
		RightText = string.Format(Strings.ENCOUNTER_MONSTER_RIGHT, MonsterLevel + 1);

		// A level-up sticker appears when this monster's XP covers the rest of the bar. For
		// example, with Max 10 and Current 7, a monster worth 3 XP or more qualifies.
		if (Data.Instance.XpForMonster(monster) >= Session.Instance.Xp.Max - Session.Instance.Xp.Current) {
			var sticker = Prefab<LevelUpSticker>.CreatePrefab(Sprites.PREFAB_UI_PATH);
			sticker.gameObject.transform.SetParent(MonsterView.gameObject.transform);
			sticker.gameObject.transform.localPosition = Vector3.zero;
			RightText = string.Format(Strings.ENCOUNTER_MONSTER_RIGHT_LEVEL_UP, MonsterLevel + 1);
		}

		// Swiping is enabled only now, after MonsterView has been assigned.
		View.GetComponent<ChoiceView>().IsDisabled = false;
	}

	void View_Tapped (UnitView view) {
		Ui.ShowCharacterSheet(view.Data);
	}

	/// <summary>
	/// The drop and the battle start are queued in that order on the "monster" channel. The battle
	/// task must call NotifyCompletion for the timeline to continue. Float is removed so the hover
	/// stops before the drop.
	/// </summary>
	public override void SwipeRight () {
		if (!IsAccepted) {
			IsAccepted = true;

			Singleton<TooltipManager>.Instance.Dismiss();
			Singleton<BottomBarManager>.Instance.AnimateDismiss();

			var dropTask = new DropObjectIntoPositionTask(MonsterView.gameObject);

			dropTask.Channel = "monster";

			Timeline.Instance.QueueAction(dropTask);

			var task = new Task();
			task.Channel = "monster";

			task.Action = (Task obj) => {
				BattleApp.Instance.BeginMonsterEncounter();
				obj.NotifyCompletion();
			};

			Timeline.Instance.QueueAction(task);

			GameObject.Destroy(MonsterView.gameObject.GetComponent<Float>());

			// dismiss current encounter but keep the monster battle
			View.GetComponent<ChoiceView>().Finish();

			RuntimeManager.PlayOneShot(Sounds.CARD_PLAY);
			RuntimeManager.PlayOneShot(Sounds.FIGHT_START);

			TutorialManager.Instance.NotifyEncounterPlayed(this);

		} else {
			Actions.PlayCard();
		}
	}


	/// <summary>
	/// Gradients below -0.7 show the flee tooltip and gradients above 0.7 show the fight tooltip.
	/// Anything in between dismisses the tooltip.
	/// </summary>
	protected override void Dragged (float directionGradient) {
		if (IsAccepted) return;

		if (directionGradient < -0.7f) {
			// Mathf.Abs keeps the flee amount positive whatever the sign of the constant.
			Singleton<TooltipManager>.Instance.Show(
				Strings.ENCOUNTER_MONSTER_LEFT_TITLE, 
				string.Format(Strings.ENCOUNTER_MONSTER_LEFT,(int)(Session.Instance.Hero.Hp.Max * Mathf.Abs(Stats.PERCENT_HEALTH_FOR_FLEE))),
				false
			);
		}
		else if (directionGradient > 0.7f) {
			Singleton<TooltipManager>.Instance.Show(Strings.ENCOUNTER_MONSTER_RIGHT_TITLE, RightText, false);
		}
		else {
			Singleton<TooltipManager>.Instance.Dismiss();
		}
	}

	/// <summary>
	/// The dust effect is placed at the monster's position before the monster is destroyed.
	/// IsAccepted is set before Finish and the flee action run.
	/// </summary>
	public override void SwipeLeft () {
		if (!IsAccepted) {
			RuntimeManager.PlayOneShot(Sounds.CARD_PLAY);
			RuntimeManager.PlayOneShot(Sounds.FLEE);

			DustExplosion dust = DustExplosion.Show();
			Ui.MoveToModal(dust.gameObject);
			dust.transform.position = MonsterView.gameObject.transform.position;


			GameObject.Destroy(MonsterView.gameObject);
			Singleton<TooltipManager>.Instance.Dismiss();

			IsAccepted = true;
			Finish();
			Actions.Flee();
			BattleApp.Instance.FinishCurrentEncounter();

			View.GetComponent<ChoiceView>().Finish();

			TutorialManager.Instance.NotifyEncounterSkipped(this);
		} else {
			Actions.SkipCard();
		}
	}
	/// <summary>
	/// Detaches the tap handler. If MonsterView is already null, a custom exception is recorded
	/// instead.
	/// </summary>
	public void Finish () {
		if (MonsterView != null) {
			MonsterView.Tapped -= View_Tapped;
		}
		else {
			Crashlytics.RecordCustomException("monsterviewnull", "monster view already destroyed", "none");
		}
	}
}
[System.Serializable]
public class PotionEncounter : EncounterCard {

	public PotionEncounter () {
		
		LeftText = Strings.ENCOUNTER_POTION_LEFT;
		RightText = Strings.ENCOUNTER_POTION_RIGHT;
		Title = Strings.POTION_TITLE;
		SpritePath = Sprites.ENCOUNTER_POTION;

		ColorSplash = Colors.COLOR_SPLASH_ORANGE;
	}

	/// <summary>
	/// After base.Begin, the potion effect runs in a coroutine on CoroutineHandler.
	/// </summary>
	public override void Begin () {
		base.Begin();

		CoroutineHandler.Instance.StartCoroutine(StartBegin());
	}

	/// <summary>
	/// The action text uses the hero's current and maximum Hp at the moment of post-processing.
	/// </summary>
	public override void PostProcessForBoonEncounter (SimpleIconCardView view) {
		EncounterAction = string.Format(Strings.ENCOUNTER_POTION_ACTION, Session.Instance.Hero.Hp.Current, Session.Instance.Hero.Hp.Max);
		base.PostProcessForBoonEncounter(view);
	}

	/// <summary>
	/// Waits 1.4 s, uses the potion, ends the encounter, and then plays the heal sound and closes
	/// the card.
	/// </summary>
	IEnumerator StartBegin() {
		yield return new WaitForSeconds(1.4f);

		Actions.UsePotion(3);

		BattleApp.Instance.FinishCurrentEncounter();
		Finish();
	}

	/// <summary>
	/// The card flips with its ChoiceView disabled because the encounter finishes by itself.
	/// </summary>
	public override void SetupView () {
		BattleApp.Instance.BeginEncounter(this);

		View = SimpleIconCardView.Create().AddChoiceCapability();
		View.GetComponent<ChoiceView>().IsDisabled = true;
		View.Attach(this);
		View.MoveAbovePosition(BattleApp.Instance.CurrentEncounterDeck.TopCard);
		View.Flip();

		Ui.MoveToForground(View.gameObject);
	}

	void Finish () {
		RuntimeManager.PlayOneShot(Sounds.COMBAT_HEAL);
		View.GetComponent<ChoiceView>().Finish();
	}
}
[System.Serializable]
public class ShopEncounter : EncounterCard {
	/// <summary>
	/// Picked once in the constructor, so the action text, the sticker and the shop dialog all
	/// refer to the same bundle.
	/// </summary>
	Bundles.Bundle _selectedBundle;

	public ShopEncounter () {
		_selectedBundle = Bundles.RandomBundleForHero(Session.Instance.Hero.HeroClass);

		Title = Strings.LEVEL_UP_SHOP_TITLE;
		SpritePath = Sprites.ENCOUNTER_SHOP;
		// Reads cards 0, 1 and 2, so the bundle needs at least three cards.
		EncounterAction = string.Format(Strings.ENCOUNTER_SHOP_ACTION, _selectedBundle.BundleName, _selectedBundle.Cards[0].Title, _selectedBundle.Cards[1].Title, _selectedBundle.Cards[2].Title);
		ColorSplash = Colors.COLOR_SPLASH_BLUE;
	}

	/// <summary>
	/// Does not call base.Begin. It flips the card and opens the shop after a 1 s coroutine on
	/// BattleApp.
	/// </summary>
	public override void Begin () {
		BattleApp.Instance.BeginEncounter(this);
		View = SimpleIconCardView.Create().AddChoiceCapability();
		View.Attach(this);
		View.MoveAbovePosition(BattleApp.Instance.CurrentEncounterDeck.TopCard);
		View.Flip();
		
		BattleApp.Instance.StartCoroutine(StartBegin());
	}

	IEnumerator StartBegin () {
		yield return new WaitForSeconds(1f);

		ShopFolio dialog = Ui.ShowShopDialog(_selectedBundle);
		dialog.Dismissed -= Dialog_Dismissed; // in case it's already added for some reason, makes sure it only appears once
		dialog.Dismissed += Dialog_Dismissed;

	}

	void Dialog_Dismissed ()
	{
		MonoBehaviour.print("finishing shop");
		Finish();
	}

	/// <summary>
	/// Swiping right does nothing. The shop ends only when its dialog is dismissed.
	/// </summary>
	public override void SwipeRight () {
		
	}

	private void Finish () {
		View.Dismiss();
		BattleApp.Instance.FinishCurrentEncounter();
	}

	/// <summary>
	/// The sticker uses the first card's sprite and sits at offset (85, 215) on the card.
	/// </summary>
	public override void PostProcessForBoonEncounter (SimpleIconCardView view) {
		BundleStickerView sticker = BundleStickerView.Show(_selectedBundle.Cards[0].Sprite, Color.red);
		sticker.gameObject.transform.SetParent(view.gameObject.transform);
		sticker.gameObject.transform.localPosition = Vector3.zero;
		sticker.gameObject.transform.localPosition += new Vector3(85, 215);

	}
}
[System.Serializable]
public class StoryEncounter : EncounterCard {

	StoryView _storyView;
	string _storyTitle;
	string _storyText;

	public StoryEncounter (string storyTitle, string storyText) {
		Title = Strings.POTION_TITLE;
		SpritePath = Sprites.ENCOUNTER_POTION;
		ColorSplash = Colors.COLOR_SPLASH_BLUE;

		_storyTitle = storyTitle;
		_storyText = storyText;
	}

	/// <summary>
	/// Registers with BattleApp, then shows the story as a modal. Continuing ends the encounter
	/// before the view is dismissed.
	/// </summary>
	public override void SetupView () {
		BattleApp.Instance.BeginEncounter(this);

		_storyView = StoryView.Show(_storyTitle, _storyText);
		Ui.MoveToModal(_storyView.gameObject);
		_storyView.Continued += _storyView_Continued;
	}

	void _storyView_Continued () {
		BattleApp.Instance.FinishCurrentEncounter();
		Finish();
	}

	private void Finish () {
		_storyView.Dismiss();
	}

	public override void AfterViewReady()
	{
	}
}

[System.Serializable]
public class TempleEncounter : ChooseFromDeckBaseEncounter {
	public TempleEncounter () : base () {
		Title = Strings.ENCOUNTER_TEMPLE;
		SpritePath = Sprites.ENCOUNTER_TEMPLE;
		EncounterAction = Strings.ENCOUNTER_TEMPLE_ACTION;
		ColorSplash = Colors.COLOR_SPLASH_PURPLE;
	}

	public override void Begin () {
		// The remove-card controller is created before base.Begin runs.
		_actionController = new CardActionController(Strings.ACTION_REMOVE);
		base.Begin();
	}

	/// <summary>
	/// The card is removed from the hero's deck first. The price is read from
	/// Stats.GoldCostForTemple before TemplesUsed is incremented, then UpdateGold() is called again
	/// with no argument. The deck view is rebound before the base handler runs.
	/// </summary>
	protected override void _actionController_ActionTaken () {
		AbilityData data = Session.Instance.Hero.FindCardById(_selectedCard.Data.Id);
		Session.Instance.Hero.RemoveCard(_selectedCard.Data);
		RuntimeManager.PlayOneShot(Sounds.CARD_DISCARD);

		BattleApp.Instance.UpdateGold(-1 * Stats.GoldCostForTemple());
		Session.Instance.TemplesUsed++;
		BattleApp.Instance.UpdateGold();


		ShowDeckView.Instance.Bind();

		base._actionController_ActionTaken();
	}

	/// <summary>
	/// After the base coroutine, a price sticker is added to each card at offset (55, -54) and
	/// scaled to 1.5.
	/// </summary>
	protected override IEnumerator StartBegin () {
		yield return base.StartBegin();

		_showDeckView.ApplyToEachCard(card => {
			TemplePriceSticker sticker = TemplePriceSticker.Create(card.gameObject.transform.position);
			sticker.gameObject.transform.SetParent(card.gameObject.transform);
			sticker.gameObject.transform.localPosition = Vector3.zero;
			sticker.gameObject.transform.localPosition += new Vector3(55, -54,0);
			sticker.gameObject.transform.localScale = new Vector3(1.5f, 1.5f, 1);
		});
	}

	/// <summary>
	/// Removes each card's price sticker by name and skips any card that has none.
	/// </summary>
	protected override void Finish () {
		base.Finish();

		_showDeckView.ApplyToEachCard(card => {
			var price = card.gameObject.transform.Find(TemplePriceSticker.GAMEOBJECT_NAME);

			if (price != null && price.gameObject) {
				GameObject.Destroy(price.gameObject);
			}
		});
	}

	protected override void DeckView_CardTapped (AbilityCard card) {
		// Exact change is enough: 5 gold against a cost of 5 passes.
		bool canAfford = Session.Instance.Gold >= Stats.GoldCostForTemple();

		if (!canAfford) {
			RuntimeManager.PlayOneShot(Sounds.ERROR);
			Vector3 pos = new Vector3(0, card.gameObject.transform.position.y, card.gameObject.transform.position.z);
			Ui.ShowSct(pos, Colors.REJECT, Strings.NOT_ENOUGH_GOLD);
			return;
		}

		base.DeckView_CardTapped(card);
	}

	protected override string TopBarTitle {
		get { return Strings.ACTION_DIALOG_TEMPLE_TITLE; }
	}

	protected override string TopBarInfo {
		get { return Strings.ACTION_DIALOG_TEMPLE_INFO; }
	}

	/// <summary>
	/// Adds the price sticker to the encounter card at offset (85, 215).
	/// </summary>
	public override void PostProcessForBoonEncounter (SimpleIconCardView view) {
		TemplePriceSticker sticker = TemplePriceSticker.Create(view.gameObject.transform.position);
		sticker.gameObject.transform.SetParent(view.gameObject.transform);
		sticker.gameObject.transform.localPosition = Vector3.zero;
		sticker.gameObject.transform.localPosition += new Vector3(85, 215);		
	}
}
[System.Serializable]
public class TrainingEncounter : EncounterCard {
	/// <summary>
	/// XP awarded per floor: floor 0 gives 2, floor 1 gives 4, floor 2 gives 6. CurrentFloor is
	/// used as the index, so any value outside 0 to 2 throws.
	/// </summary>
	int[] _xpPerLevel = new int[] {
		2, 4, 6
	};

	public TrainingEncounter () {
		Title = Strings.ENCOUNTER_TRAIN_TITLE;
		SpritePath = Sprites.ENCOUNTER_TRAIN;
		EncounterAction = string.Format(Strings.ENCOUNTER_TRAIN_ACTION, _xpPerLevel[Session.Instance.CurrentFloor]);
		ColorSplash = Colors.COLOR_SPLASH_TEAL;
	}

	public override void Begin () {
		base.Begin();

		CoroutineHandler.Instance.StartCoroutine(StartBegin());
	}

	/// <summary>
	/// Waits 1.4 s, then shows the XP bubble and adds the same amount, read again for the current
	/// floor.
	/// </summary>
	IEnumerator StartBegin () {
		yield return new WaitForSeconds(1.4f);

		BattleApp.Instance.HeroView.ShowXpBubble(_xpPerLevel[Session.Instance.CurrentFloor]);
		BattleApp.Instance.UpdateXp(_xpPerLevel[Session.Instance.CurrentFloor]);

		BattleApp.Instance.FinishCurrentEncounter();
		Finish();
	}

	/// <summary>
	/// The card flips with its ChoiceView disabled because the encounter finishes by itself.
	/// </summary>
	public override void SetupView () {
		BattleApp.Instance.BeginEncounter(this);

		View = SimpleIconCardView.Create().AddChoiceCapability();
		View.GetComponent<ChoiceView>().IsDisabled = true;
		View.Attach(this);
		View.MoveAbovePosition(BattleApp.Instance.CurrentEncounterDeck.TopCard);
		View.Flip();

		Ui.MoveToForground(View.gameObject);
	}

	void Finish () {
		RuntimeManager.PlayOneShot(Sounds.ANVIL);
		View.GetComponent<ChoiceView>().Finish();
	}
}
