/*
 * Compass button that shows how many encounters remain and grows more alarming near the end. It
 * resyncs on every card drawn. It hides when the top card is a story or biome selection encounter
 * or when one card or fewer is left. At 5 or fewer cards it jitters, cycles a red tint and may
 * loop a "boss near" sound. Above 6 cards it calms back down.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class EncountersRemainingButton : MonoBehaviour {
  public Text EncountersRemainingText;
  public Button CompassButton;
  public Animator Animator;
  System.Action ColorAnimation;

  FMOD.Studio.EventInstance _scarySound;
  void Awake() {
    _scarySound = FMODUnity.RuntimeManager.CreateInstance(Sounds.BOSS_NEAR);
  }

  void Start() {
    this.CompassButton.onClick.AddListener(() => {
      // The tooltip count, like the label, is one less than the cards left in the deck.
      Singleton<TooltipManager>.Instance.TimedShow(Strings.ENCOUNTERS_REMAINING_TITLE, string.Format(Strings.ENCOUNTERS_REMAINING_TEXT, Singleton<Session>.Instance.Encounters.Cards.Count - 1), 2.5f);
    });
    Singleton<Session>.Instance.Encounters.CardDrawn += Encounters_CardDrawn;
    Sync();
  }

  void OnDestroy() {
    Singleton<Session>.Instance.Encounters.CardDrawn -= Encounters_CardDrawn;
    _scarySound.release();
  }

  private void Encounters_CardDrawn(EncounterCard card) {
    Sync();
  }

  public void Hide() {
    _scarySound.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
    Animator.Play("encounters_button_animate_out");
  }

  public void Show() {
    Animator.Play("encounters_button_animate_in");
    // The sound starts only with 1–5 cards left and when the top card is not a biome selection.
    if (Singleton<Session>.Instance.Encounters.Cards.Count <= 5 && Singleton<Session>.Instance.Encounters.Cards.Count > 0 && !(Singleton<Session>.Instance.Encounters.Cards[0] is BiomeSelectionEvent)) {
      _scarySound.start();
    }
  }

  void Sync() {
    EncountersRemainingText.text = (Singleton<Session>.Instance.Encounters.Cards.Count - 1).ToString();

    // A story or biome selection on top hides the button before any effects are changed.
    if (Singleton<Session>.Instance.Encounters.Cards.Count > 0) {
      if (Singleton<Session>.Instance.Encounters.Cards[0] is StoryEncounter
          || Singleton<Session>.Instance.Encounters.Cards[0] is BiomeSelectionEvent) {
        gameObject.SetActive(false);
        return;
      }
    }

    gameObject.SetActive(true);
    Show();

    // The Jitter check makes this branch run once. Later syncs at 5 or fewer cards add nothing and
    // start no second color cycle.
    if (Singleton<Session>.Instance.Encounters.Cards.Count <= 5 && gameObject.GetComponent<Jitter>() == null) {
      gameObject.AddComponent<Jitter>();
      var damageJitter = gameObject.GetComponent<Jitter>();
      damageJitter.Intensity = 4;

      CycleColor();

    } else if (Singleton<Session>.Instance.Encounters.Cards.Count > 6 && gameObject.GetComponent<Jitter>() != null) {
      _scarySound.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
      Destroy(gameObject.GetComponent<Jitter>());

    }

    // This runs after Show, so with 1 card left the button is hidden even though its sound may
    // have been started.
    gameObject.SetActive(Singleton<Session>.Instance.Encounters.Cards.Count > 1);
  }

  /// <summary>
  /// Tints the compass red and back, 1 s each way. It repeats while Jitter is present, so removing
  /// Jitter ends the cycle after the current pass.
  /// </summary>
  private void CycleColor() {
    Image image = CompassButton.gameObject.GetComponent<Image>();
    image.DOColor(new Color(1f, 0.5f, 0.5f), 1f).OnComplete(() => {
      image.DOColor(new Color(1f, 1f, 1f), 1f).OnComplete(() => {
        if (gameObject.GetComponent<Jitter>() != null) {
          CycleColor();
        }
      });
    });
  }
}
