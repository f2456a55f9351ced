/*
 * Runs the card battle scene as a singleton that other code reaches through Instance. Start queues
 * either a load or a new-game task, then a common setup task, on the shared Timeline. StartBattle
 * hooks both units' HP changes into CheckDeathConditions, and NextTurn alternates hero and monster
 * turns. Each played card ends in AfterPlayCard, which spends the turn's time budget and either
 * draws another card or shows the continue and recap buttons. A monster's death runs through a
 * coroutine that grants rewards, and FinishBattle rebuilds the hero's deck, saves and queues the
 * next encounter.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class BattleApp : MonoBehaviour {
  /// <summary>
  /// Time budget left in the current turn. NextTurn loads it from the acting unit's CurrentSpeed,
  /// and AfterPlayCard ends the turn once it reaches zero or below.
  /// </summary>
  private int _time;
  public int Time {
    get { return _time; }
  }
  public GameObject CurrentCardAnchor;
  public GameObject HeroAnchor;
  public Monster CurrentMonster;
  public Unit CurrentTarget;
  public Unit CurrentPlayer;
  public EncounterCard CurrentEncounter;
  public GameObject TopLeftAnchor;
  public GameObject TopRightAnchor;
  public GameObject CurrentEncounterAnchor;
  public GameObject InfoAnchor;
  public GameObject HeroPortraitAnchor;
  public GameObject MonsterBattleAnchor;
  public GameObject HeroPowerAnchor;
  public GameObject EncounterDeckAnchor;
  public GameObject AbilityDeckAnchor;
  public GameObject DiscardAnchor;
  public GameObject BottomBarAnchor;
  public GameObject GoldStackAnchor;
  public StatBar XpBar;
  public SpriteRenderer Background;
  public GoldWidget GoldWidget;
  public GameObject SettingsButtonRoot;
  public Button SettingsButton;
  public GameObject DoomAnchor;
  public EncountersRemainingButton EncountersButton;
  public FMOD.Studio.EventInstance TavernAmbience;

  public GameObject LayerRoot;
  public GameObject LayerBackground;
  public GameObject LayerForeground;
  public GameObject LayerClose;
  public GameObject LayerModal;

  public bool IsBattleGoing {
    get { return _isBattleGoing; }
  }

  private bool _isBattleGoing;
  private int _battleTurns;

  public Text HpText;
  public Text StaminaText;
  public Text ManaText;
  public CardStack PlayStack;
  public CardStack SkipStack;
  private bool _hasHandledPlayerDeath;
  public CardDeckView CurrentDeckView;
  public EncounterDeckView CurrentEncounterDeck;
  public UnitView HeroView;

  public delegate void OnOpenDeckViewHandler();
  public event OnOpenDeckViewHandler DeckViewOpened;

  public delegate void OnDeckViewCloseHandler();
  public event OnDeckViewCloseHandler DeckViewClosed;

  public delegate void OnCardPlayedHandler();
  public event OnCardPlayedHandler CardPlayed;

  public delegate void OnTimeUpdatedHandler();
  public event OnTimeUpdatedHandler TimeUpdated;

  public delegate void OnGoldCountUpdatedHandler(int goldAcquired, int newTotalGold);
  public event OnGoldCountUpdatedHandler GoldCountUpdated;

  public delegate void OnBattleFinishedHandler();
  public event OnBattleFinishedHandler BattleFinished;

  public delegate void OnNextTurnHandler(Unit currentPlayer);
  public event OnNextTurnHandler NextTurnBegun;

  private bool _isShowingDeckView;

  /// <summary>
  /// Set in Awake, so other scripts can only use it after this component has awoken.
  /// </summary>
  public static BattleApp Instance;

  public bool IsNarrowAspectRatio;

  void Awake () {
		Instance = this;
    TavernAmbience = FMODUnity.RuntimeManager.CreateInstance(Sounds.AMBIENCE_CROWD);

    // Camera aspect is width over height, so only screens under twice as tall as wide take this
    // branch. With size 1200 the bottom bar sits at y = -1150, 50 units above the bottom edge.
    if (Camera.main.aspect < 0.5) {
      Camera.main.orthographicSize = 1200;
      BottomBarAnchor.transform.localPosition = new Vector3(0, -Camera.main.orthographicSize + 50, -1);
      CameraUtil.AlignToBottom(AbilityDeckAnchor, 0.5f);
      CameraUtil.AlignToBottom(GoldStackAnchor, 0.35f);
      IsNarrowAspectRatio = true;
    }
  }

  void Start () {
    GemOverlayView.Instance.Hide();
    if (Singleton<PersistentData>.Instance.IsAmbientEnabled) {
      TavernAmbience.start();
    }

    Strings.Render();
    GameData.Instance.LoadData();



    Application.SetStackTraceLogType(LogType.Exception, StackTraceLogType.Full);
    Application.logMessageReceived += Application_logMessageReceived;

    // Both branches queue onto the Timeline, so CommonSetupTask always runs after the load or
    // new-game task.
    if (Singleton<Session>.Instance.IsSaved) {
      Timeline.Instance.QueueAction(new LoadGameTask());
    } else {
      Timeline.Instance.QueueAction(new SetupNewGameTask());
    }

    Timeline.Instance.QueueAction(new CommonSetupTask());

    // Fills the on-screen coin pile to match the gold already held in the session, without
    // animation.
    GoldStackAnchor.GetComponent<CoinStack>().AddCoinsImmediately(Session.Instance.Gold);
  }

  public void ShowSettings () {
    SettingsView.Show(new SettingsView.SettingsProps {
      IsMusicEnabled = PersistentData.Instance.IsMusicEnabled,
      IsSoundEnabled = PersistentData.Instance.IsSoundEnabled,
      IsAmbientEnabled = PersistentData.Instance.IsAmbientEnabled,
      ShouldShowQuitButton = true,
    });
  }

  public void HeroView_Tapped (UnitView view) {
    Ui.ShowCharacterSheet(Session.Instance.Hero);
  }

  /// <summary>
  /// Registered in Start and removed in OnDestroy. The handler only acts on exceptions: it shows
  /// the debug console with the message and trace, then adds the current players, the deck, the
  /// recap, effects and side quests.
  /// </summary>
  void Application_logMessageReceived (string condition, string stackTrace, LogType type) {
    if (type == LogType.Exception) {
      DebugConsole.gameObject.SetActive(true);
      Stacktrace.text = "FATAL ERROR! " + "\n\n" + condition + "\n\n" + stackTrace;
      System.Diagnostics.StackTrace stack = new System.Diagnostics.StackTrace();
      Stacktrace.text += "\n*********\n";

      string status = string.Empty;

      // CurrentPlayer and CurrentTarget are concatenated directly, so a null one appears as an
      // empty field rather than throwing.
      status += Instance.CurrentPlayer + ", " + Instance.CurrentTarget + ", ";
      status += "HERO: " + Session.Instance.Hero.Name + "\n";
      status += "DECK: ";
      Session.Instance.Hero.AllCards.ForEach((AbilityData card) => {
        status += card.Title + ", ";
      });
      if (Session.Instance.CurrentRecap != null) {
        status += "\nRECAP: ";
        status += " -- PLAYED: ";
        foreach (AbilityData card in Session.Instance.CurrentRecap.Played) {
          status += card != null ? card.Title : "null card!, ";
        }
        status += " -- SKIPPED: ";
        foreach (AbilityData card in Session.Instance.CurrentRecap.Skipped) {
          status += card != null ? card.Title : "null card!, ";
        }
      } else {
        status += "\nRECAP: none\n";
      }

      status += "\nIn Battle? " + Instance.IsBattleGoing + "\n";
      status += "\nTime left: " + Instance.Time + "\n";
      if (Instance.CurrentPlayer != null) {
        status += "CurrentPlayer buffs: ";
        foreach (BaseEffect buff in Instance.CurrentPlayer.EffectsRef) {
          status += buff != null ? buff.Name : "Null effect!";
        }
      }

      if (Instance.CurrentTarget != null) {
        status += "CurrentTarget buffs: ";
        foreach (BaseEffect buff in Instance.CurrentTarget.EffectsRef) {
          status += buff != null ? buff.Name : "Null effect!";
        }
      }
      status += "\nPOTENTIAL SIDE QUESTS: ";
      foreach (string sideQuest in Session.Instance.PotentialSideQuests) {
        status += sideQuest + ",";
      }
      Stacktrace.text += status;


      Stacktrace.text += "\n*********\n" + stack;
      Debug.LogError("XXX = " + StackTraceUtility.ExtractStackTrace());



      // The same status text shown on screen is also sent to the crash reporter, appended to the
      // exception's stack trace.
      Fabric.Crashlytics.Crashlytics.RecordCustomException("fatal", condition, stackTrace + "\n\n" + status);
    }
  }

  public void ShowDebugError(string message) {
  }

  /// <summary>
  /// Negative amounts are allowed, but the result is clamped at zero: with 2 time left, AddTime(-5)
  /// leaves 0. TimeUpdated fires even when the value did not change.
  /// </summary>
  public void AddTime (int time) {
    _time += time;
    _time = Mathf.Max(0, _time);
    if (TimeUpdated != null) {
      TimeUpdated();
    }
  }

  void Update () {
    // The A and D keys are passed to whatever input state is current, standing in for left and
    // right swipes.
    if (Input.GetKeyDown(KeyCode.A)) BattleApp_SwipedLeft();
    if (Input.GetKeyDown(KeyCode.D)) BattleApp_SwipedRight();
  }

  void BattleApp_SwipedLeft () {
    InputManager.Instance.State.OnKeyPress(KeyCode.A);
  }

  void BattleApp_SwipedRight () {
    InputManager.Instance.State.OnKeyPress(KeyCode.D);
  }

  public void DismissUpgradeDialog () {
    // Throws if no SelectAndConfirmDialog exists in the scene, since FindObjectOfType then returns
    // null.
    GameObject.Destroy(GameObject.FindObjectOfType<SelectAndConfirmDialog>().gameObject);
  }

  /// <summary>
  /// Subscribed to both hero and monster HP in StartBattle, so any health change re-checks for a
  /// death.
  /// </summary>
  void OnUnitHealthChange (int newValue) {
    CheckDeathConditions();
  }

  public void StartBattle () {
    _battleTurns = 0;
    _isBattleGoing = true;

    // The deck is left in order during the tutorial, presumably so its scripted draws line up.
    if (!Session.Instance.IsTutorialEnabled) {
      Session.Instance.Hero.Deck.Shuffle();
    }

    // These subscriptions are removed in FinishBattle. The monster's is also removed in
    // CheckDeathConditions as soon as its death is handled.
    Session.Instance.Hero.Hp.Updated += OnUnitHealthChange;
    CurrentMonster.Hp.Updated += OnUnitHealthChange;

    GameObject levelUpSticker = GameObject.Find(LevelUpSticker.GAMEOBJECT_NAME);
    if (levelUpSticker != null) {
      levelUpSticker.transform.DOScale(0, 0.3f).OnComplete(delegate {
        Destroy(levelUpSticker);
      });
    }

    Timeline.Instance.QueueAction(new AnimateArmTakingObject(CurrentEncounterDeck.gameObject, false));

    Session.Instance.Hero.Stamina.SetToMax();

    if (Session.Instance.Hero.HeroClass == HeroClass.necromancer) {
      MinionOverlayView.Show();
    }

    // Clearing CurrentTarget makes NextTurn give the first turn to the hero.
    _time = Session.Instance.Hero.CurrentSpeed;
    EncountersButton.Hide();
    CurrentPlayer = null;
    CurrentTarget = null;
    SyncAll();
    NextTurn();

  }

  /// <summary>
  /// Called from PlayInitiatedMoveToNextTurn once the monster has no HP left. Teardown runs before
  /// the event and the save, so listeners and the saved session see a hero with a rebuilt deck and
  /// no effects.
  /// </summary>
  private void FinishBattle () {
    Session.Instance.Hero.Hp.Updated -= OnUnitHealthChange;
    CurrentMonster.Hp.Updated -= OnUnitHealthChange;

    _isBattleGoing = false;
    Singleton<TutorialManager>.Instance.NotifyBattleCompleted();
    if (Session.Instance.Hero.HeroClass == HeroClass.necromancer && MinionOverlayView.Instance != null) {
      MinionOverlayView.Instance.Hide();
    }

    if (CurrentDeckView != null) {
      GameObject.Destroy(CurrentDeckView.gameObject);
    }

    EncountersButton.Show();
    BottomBarManager.Instance.ShowDefault();

    GameObject continueButtonGo = GameObject.Find(Ui.CONTINUE_BUTTON);
    if (continueButtonGo != null) {
      GameObject.Destroy(continueButtonGo);
    }

    GameObject recapButtonGo = GameObject.Find(Ui.RECAP_BUTTON);
    if (recapButtonGo != null) {
      GameObject.Destroy(recapButtonGo);
    }
    Session.Instance.Hero.View.gameObject.transform.rotation = Quaternion.Euler(0, 0, 5);
    Session.Instance.Hero.View.Lower();
    GameObject.Destroy(Session.Instance.Hero.View.Portrait.gameObject.GetComponent<Pulse>());

    CurrentEncounterDeck.gameObject.SetActive(true);
    CurrentEncounterDeck.gameObject.transform.position = CurrentEncounterAnchor.transform.position;
    Timeline.Instance.QueueAction(new DropObjectIntoPositionTask(CurrentEncounterDeck.gameObject, true, 0.5f, "drop deck").SetChannel("dropdeck"));

    // Reads CurrentPlayer through Instance, which is the same object here. The card still in play
    // is moved to the discard first so the merge below returns it to the deck.
    if (Instance.CurrentPlayer.CurrentCard != null) {
      GameObject.Destroy(CurrentPlayer.CurrentCard.View.gameObject);
      CurrentPlayer.Discard.AddCard(CurrentPlayer.CurrentCard);
    }
    Session.Instance.Hero.CurrentCard = null;

    // Banished and discarded cards go back into the deck before both piles are emptied and the
    // deck reshuffled, so the next battle starts with the full deck.
    Session.Instance.Hero.Deck.AddCards(Session.Instance.Hero.Banished.Cards);
    Session.Instance.Hero.Deck.AddCards(Session.Instance.Hero.Discard.Cards);
    Session.Instance.Hero.Banished.Empty();
    Session.Instance.Hero.Discard.Empty();

    Session.Instance.Hero.Deck.Shuffle();

    Session.Instance.Hero.DidReceiveHealingThisRound = false;
    Session.Instance.CurrentRecap = null;

    Session.Instance.Hero.RemoveDestroyAfterBattleCards();
    Session.Instance.Hero.ClearAllEffects();
    Session.Instance.Hero.Stamina.SetToMax();
    PlayStack.EmptyStack();
    SkipStack.EmptyStack();

    HeroView.transform.position = new Vector3(HeroAnchor.GetX(), HeroAnchor.GetY(), HeroView.GetZ());

    if (BattleFinished != null) {
      BattleFinished();
    }

    // Each card's after-battle hook runs after BattleFinished listeners and before the save.
    Session.Instance.Hero.AllCards.ForEach((AbilityData card) => {
      card.Effect.OnAfterBattle();
    });

    Session.Instance.Save();

    Timeline.Instance.QueueAction(new BeginNextEncounterTask());
  }

  public void SyncAll () {
    UpdateStamina(0);
  }

  /// <summary>
  /// An argument of 0, as SyncAll passes, presumably only refreshes the stamina display through the
  /// stat's own update.
  /// </summary>
  void UpdateStamina (int staminaGain) {
    Session.Instance.Hero.Stamina.Update(staminaGain);
  }

  void UpdateTime (int newTime) {
    _time = newTime;
  }

  void BattleApp_SwipeRightOnPlayerTurn () {
    Actions.PlayCard();
  }

  void BattleApp_SwipeLeftOnPlayerTurn () {
    Actions.SkipCard();
  }

  /// <summary>
  /// The player-turn input state must be set before StartBattle, because NextTurn pushes and pops
  /// states on top of it.
  /// </summary>
  public void BeginMonsterEncounter () {
    InputManager.Instance.SetState(new PlayerTurnState());
    StartBattle();
  }

  public void ResolveDamage (int damage, Unit attacker, Unit defender, DamageType damageType = DamageType.Physical) {
    // tweak character attack
    Timeline.Instance.QueueAction(new AnimateAttackTask(attacker, damageType));
    Timeline.Instance.QueueAction(new ResolveDamageTask(damage, attacker, defender, damageType));
  }

  public void BeginEncounter (EncounterCard encounter) {
    FMODUnity.RuntimeManager.PlayOneShot(Sounds.COMPASS_TICK, Vector3.zero);
    // Boon encounters leave the encounters button visible. Every other kind hides it until
    // FinishCurrentEncounter or FinishBattle shows it again.
    if (!(encounter is BoonEncounter)) {
      EncountersButton.Hide();
    }

    CurrentEncounter = encounter;
    // FinishCurrentEncounter pops this state again, so the two calls must stay paired.
    InputManager.Instance.PushState(new EncounterDelegateInputState());
  }

  public void FinishCurrentEncounter () {
    Session.Instance.Save();
    Debug.Log("finish encounter");
    Session.Instance.Hero.OnFinishEncounter();
    BottomBarManager.Instance.ShowDefault();
    EncountersButton.Show();

    InputManager.Instance.PopState();

    Timeline.Instance.QueueAction(new BeginNextEncounterTask());
  }

  private void OnMonsterKilled () {
    if (CurrentEncounter is MonsterEncounter) {
      (CurrentEncounter as MonsterEncounter).Finish();
    }

    if (CurrentMonster == null) {
      Fabric.Crashlytics.Crashlytics.RecordCustomException("monster dead during on monster killed", "monster dead during onmonsterkilled", "none");
    }
    // XP is the monster's level plus one. The lich gives none, and a boss doubles it, so a level 4
    // boss gives 10.
    int xpRewarded = CurrentMonster.Level + 1;
    if (CurrentMonster.Id.Equals("lich")) {
      xpRewarded = 0;
    }

    if (CurrentEncounter is BossEncounter) {
      xpRewarded *= 2;
      Actions.UsePotion(1);
    }

    Instance.UpdateGold(Stats.GoldRewardForMonsterKill(CurrentMonster.Level));

    Session.Instance.Hero.View.ShowXpBubble(xpRewarded);
    UpdateXp(xpRewarded);

    SyncAll();
  }

  /// <summary>
  /// Gains are ignored once the hero has exactly 0 HP. The overflow is computed before Update, so a
  /// level-up keeps the excess. With 8 of 10 XP and a gain of 5, rollover is 3, and if Current then
  /// equals Max, the bar restarts at 3 against the next level's requirement.
  /// </summary>
  public void UpdateXp (int xpGained) {
    if (Session.Instance.Hero.Hp.Current == 0) {
      return;
    }
    int rollover = Session.Instance.Xp.Current + xpGained - Session.Instance.Xp.Max;
    Session.Instance.Xp.Update(xpGained);
    if (Session.Instance.Xp.Current == Session.Instance.Xp.Max && Session.Instance.Hero.Hp.Current > 0) {
      // Level + 2 is read before Hero.LevelUp runs, so it is the requirement for the level after
      // the one just reached.
      int xpForNextLevel = Stats.XpForLevel(Session.Instance.Hero.Level + 2);
      Session.Instance.Xp.UpdateMax(xpForNextLevel);
      Session.Instance.Xp.Set(rollover);
      LevelUpEncounter levelUpEncounter = new LevelUpEncounter();
      // Putting the level-up encounter at index 0 makes it the next encounter drawn.
      Session.Instance.Encounters.InsertCard(0, levelUpEncounter);
      Session.Instance.Hero.LevelUp();
    }
  }

  /// <summary>
  /// Calling it with the default 0 changes nothing but still fires GoldCountUpdated with the
  /// current total, which lets listeners refresh.
  /// </summary>
  public void UpdateGold (int goldAcquired = 0) {
    Session.Instance.Gold += goldAcquired;
    if (GoldCountUpdated != null) {
      GoldCountUpdated(goldAcquired, Session.Instance.Gold);
    }
  }

  public void UpdateGoldAndCreateCoins (int goldAcquired) {
    Instance.UpdateGold(goldAcquired);
    GoldStackAnchor.GetComponent<CoinStack>().AddCoinsImmediately(goldAcquired);
  }

  /// <summary>
  /// Hero death is checked first, so if both units drop to 0 at once only the defeat is queued.
  /// Each death is handled only once: the hero through _hasHandledPlayerDeath and the monster
  /// through IsDeathProcessed.
  /// </summary>
  public void CheckDeathConditions () {
    if (Session.Instance.Hero.Hp.Current <= 0 && !_hasHandledPlayerDeath) {
      Timeline.Instance.QueueAction(new ShowDefeatTask());
      _hasHandledPlayerDeath = true;
    } else if (CurrentMonster != null && CurrentMonster.Hp.Current <= 0 && !CurrentMonster.IsDeathProcessed) {
      CurrentMonster.Hp.Updated -= OnUnitHealthChange;
      FMODUnity.RuntimeManager.PlayOneShot(Sounds.BATTLE_VICTORY, Vector3.zero);
      if (CurrentMonster.Id.Equals("lich")) {
        FMODUnity.RuntimeManager.PlayOneShot(Sounds.LICH_APPEARS, Vector3.zero);
      }
      CurrentMonster.IsDeathProcessed = true;
      StartCoroutine(StartHandleMonsterDeath());
    }
  }

  /// <summary>
  /// Runs after each played card. With time at 0 or below, the turn ends and the continue and recap
  /// buttons appear. Otherwise another card is drawn only while both units are alive, so a killing
  /// blow stops the draw without ending the turn here.
  /// </summary>
  public void AfterPlayCard () {
    CheckDeathConditions();
    if (CardPlayed != null) {
      CardPlayed();
    }

    if (CurrentPlayer == null) {
      Fabric.Crashlytics.Crashlytics.RecordCustomException("null player", "player was null after playing card", "none");
    }

    SyncAll();

    if (_time <= 0) {
      CurrentPlayer.OnEndTurn();
      Ui.ShowContinueAndRecapButtons();
    } else if (_time > 0 && Session.Instance.Hero.Hp.Current > 0 && CurrentMonster.Hp.Current > 0) {
      Actions.DrawCardForCurrentPlayer();
    }

    SyncAll();
  }

  /// <summary>
  /// If the current card's view or its ChoiceView is already gone, the coroutine stops here, and
  /// the counters, coins and OnMonsterKilled below do not run for this death.
  /// </summary>
  IEnumerator StartHandleMonsterDeath () {
    if (CurrentPlayer != null && CurrentPlayer.CurrentCard != null) {
      if (CurrentPlayer.CurrentCard.View == null || CurrentPlayer.CurrentCard.View.GetComponent<ChoiceView>() == null) {
        Debug.Log("tried to disable view, but view is destroyed");
        yield break;
      }
      CurrentPlayer.CurrentCard.View.gameObject.GetComponent<ChoiceView>().IsDisabled = true;
    }
    CurrentMonster.ClearAllEffects();

    Timeline.Instance.QueueAction(new AnimateArmTakingObject(CurrentMonster.View.gameObject, false));

    // Regular kills, the lich and other bosses each go to their own session counter. Only bosses
    // report an achievement.
    if (!CurrentMonster.IsBoss) {
      Session.Instance.MonstersDefeated++;
    } else if (CurrentMonster.IsBoss) {
      if (CurrentMonster.Id.Equals("lich")) {
        Session.Instance.FinalBossDefeated++;
      } else {
        Session.Instance.BossesDefeated++;
      }      
      SocialManager.Instance.CurrentSocial.NotifyAchievementCompleted(
        Data.AchievementIdForBoss(CurrentMonster)
      );
    }

    Timeline.Instance.QueueAction(new SpawnCoinsFromMonsterTask());
    if (CurrentMonster.IsBoss) {
      Timeline.Instance.QueueAction(new ShowTodoTask());
    }


    // The two-second wait gives the queued arm and coin tasks time to play before the view is
    // destroyed. The lich's view is kept.
    yield return new WaitForSeconds(2.0f);
    if (!CurrentMonster.Id.Equals("lich")) {
      GameObject.Destroy(CurrentMonster.View.gameObject);
    }
    OnMonsterKilled();
    Ui.ShowContinueAndRecapButtons();
  }

  /// <summary>
  /// Turns alternate on CurrentTarget. A null or hero target gives the hero the turn against the
  /// monster, and anything else gives the monster the turn against the hero.
  /// </summary>
  private void NextTurn () {
    Session.Instance.CurrentRecap = new Recap();

    // This pops the NoopState pushed at the start of the monster's turn, so the hero's input comes
    // back.
    if (CurrentTarget == Session.Instance.Hero) {
      InputManager.Instance.PopState();
    }
    if (CurrentTarget == null || CurrentTarget == Session.Instance.Hero) {
      CurrentTarget = CurrentMonster;
      CurrentPlayer = Session.Instance.Hero;
    } else {
      CurrentTarget = Session.Instance.Hero;
      CurrentPlayer = CurrentMonster;
      // While the monster acts, player input goes to a state that does nothing.
      InputManager.Instance.PushState(new NoopState());
    }

    CurrentPlayer.View.Raise();
    CurrentTarget.View.Lower();

    Ui.ShowCardDeckViewForUnit(CurrentPlayer);

    if (_battleTurns == 0) {
      Singleton<TutorialManager>.Instance.NotifyBattleStarted();
    }

    SkipStack.EmptyStack();
    PlayStack.EmptyStack();

    // The turn's time budget is reset from the acting unit's speed before the first card is drawn.
    _time = CurrentPlayer.CurrentSpeed;
    SyncAll();
    Actions.DrawCardForCurrentPlayer();
    CurrentPlayer.OnStartTurn();
    SyncAll();
    _battleTurns++;

    if (NextTurnBegun != null) {
      NextTurnBegun(CurrentPlayer);
    }
    // Resets a per-turn flag kept in another manager, so the recap can be shown again this turn.
    Singleton<NextTurnManager>.Instance.HasShownRecapThisTurn = false;
  }

  /// <summary>
  /// Called when the player advances from the continue button. A living monster means the next turn
  /// starts, and a dead one ends the battle.
  /// </summary>
  public void PlayInitiatedMoveToNextTurn () {
    if (CurrentMonster.Hp.Current > 0) {
      // Pops the input state that is current while the continue and recap buttons are shown,
      // before the turn changes.
      InputManager.Instance.PopState();
      Destroy(GameObject.Find(Ui.CONTINUE_BUTTON));
      Destroy(GameObject.Find(Ui.RECAP_BUTTON));

      NextTurn();
    } else {
      FinishBattle();
    }
    
  }

  public void OnGUI () {
  }

  public void BrowseDeckView () {
    new BrowseDeckController();
    TransitionToDeckView(Strings.ACTION_DIALOG_DECK_TITLE, Strings.ACTION_DIALOG_DECK_INFO);
  }

  /// <summary>
  /// Returns null without doing anything if the deck view is already open. With orthographic size
  /// 1200, the view is placed at y = -2400 and the camera tweens down to meet it.
  /// </summary>
  public ShowDeckView TransitionToDeckView (string title, string info) {
    if (_isShowingDeckView) {
      return null;
    }
    _isShowingDeckView = true;

    ShowDeckView deckView = ShowDeckView.Instance;
    deckView.gameObject.SetActive(true);
    deckView.Title.text = title;
    deckView.Info.text = info;
    deckView.Bind();
    Ui.MoveToForground(deckView.gameObject);

    deckView.gameObject.transform.position = Vector3.zero;
    deckView.gameObject.transform.position += new Vector3(0, -Camera.main.orthographicSize * 2, 0);
    Camera.main.transform.DOMoveY(-Camera.main.orthographicSize * 2, 0.35f).SetEase(Ease.InBack);
    FMODUnity.RuntimeManager.PlayOneShot(Sounds.DECK_OPEN, Vector3.zero);

    if (DeckViewOpened != null) {
      DeckViewOpened();
    }

    return deckView;
  }

  /// <summary>
  /// Clears the open flag at once, so TransitionToDeckView can run again before the camera has
  /// finished moving back to y = 0. The view is moved offscreen and reset only after that tween
  /// completes.
  /// </summary>
  public void DismissDeckView () {
    _isShowingDeckView = false;
    GameObject deckView = GameObject.Find(ShowDeckView.GAMEOBJECT_NAME);
    deckView.GetComponent<ShowDeckView>().Dismiss();

    Camera.main.transform.DOMoveY(0, 0.35f).SetEase(Ease.InBack).OnComplete(() => {
      Ui.MoveOffscreen(ShowDeckView.Instance.gameObject);
      ShowDeckView.Instance.Reset();
      BottomBarManager.Instance.ShowDefault();
    });
    FMODUnity.RuntimeManager.PlayOneShot(Sounds.DECK_CLOSE, Vector3.zero);

    if (DeckViewClosed != null) {
      DeckViewClosed();
    }
  }

  /// <summary>
  /// Slides the coin pile to world x = -350 when shown and -1000 when hidden.
  /// </summary>
  public void ShowCoinStack (bool shouldShow) {
    int x = -350;

    if (!shouldShow) {
      x = -1000;
    }
    GoldStackAnchor.transform.DOMoveX(x, 0.5f);
  }

  /// <summary>
  /// Stops and releases the ambience event instance, and removes the log handler from the static
  /// Application event so it is not called on a destroyed object.
  /// </summary>
  void OnDestroy () {
    TavernAmbience.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
    TavernAmbience.release();
    Application.logMessageReceived -= Application_logMessageReceived;
  }

  public GameObject DebugConsole;
  public Text Stacktrace;
}
