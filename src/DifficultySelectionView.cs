/*
 * Difficulty picker with five challenge buttons, their descriptions and a row of rune images.
 * Clicking button i stores i as the session difficulty, then updates the shown descriptions, the
 * score multiplier and the button and rune highlighting. Start hides buttons above the level the
 * current class can reach and queues the pendant's drop-in animation.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;

public class DifficultySelectionView : MonoBehaviour {
  public Shade Shade;
  public Button[] ChallengeButtons;
  public Text[] ChallengeText;
  public Button ContinueButton;
  public  List<GameObject> BlueRunes = new List<GameObject>();

  public Text ScoreMultiplier;


  public GameObject Pendant;

  int _currentLevel;

  void Awake() {

    int index = 0;
    foreach (Button button in ChallengeButtons) {
      // The index is copied into a local so that each click handler keeps its own value.
      int i = index;
      button.onClick.AddListener(() => {
        FMODUnity.RuntimeManager.PlayOneShot(Sounds.COMBAT_SPELL_DARK);
        Singleton<Session>.Instance.DifficultyLevel = i;
        _currentLevel = i;
        UpdateBonuses(i, true);
        Sync();
      });
      index++;
    }

    string[] descriptions =  {
      Strings.CHALLENGE_0,
      Strings.CHALLENGE_1,
      Strings.CHALLENGE_2,
      Strings.CHALLENGE_3,
      Strings.CHALLENGE_4
    };

    for (int j = 0; j < ChallengeText.Length; j++) {
      ChallengeText[j].text = descriptions[j];
    }

    UpdateBonuses();

  }

  private void Sync() {
    Debug.Log("diff level " + Singleton<Session>.Instance.DifficultyLevel);
    // For example, at level 2 buttons 0–2 are full white and 3–4 are grey. Runes 0–1 fade in and
    // 2–4 fade out. The rune loops sit inside the button loop, so they are repeated once per
    // button.
    for (int i = 0; i < 5; i++) {
      Image bg = ChallengeButtons[i].gameObject.GetComponent<Image>();
      if (i <= Singleton<Session>.Instance.DifficultyLevel) {
        bg.color = new Color(1f, 1f, 1f);
      } else {
        bg.color = new Color(0.3f, 0.3f, 0.3f);
      }

      for (int j = 0; j < Singleton<Session>.Instance.DifficultyLevel; j++) {
        Debug.Log("lighting " + j);
        var bgroot = BlueRunes[j].GetComponent<Image>();
        bgroot.transform.DOComplete();
        bgroot.DOFade(1f, 0.5f);
      }

      for (int j = Singleton<Session>.Instance.DifficultyLevel; j < 5; j++) {
        Debug.Log("dimming " + j);
        var bgroot = BlueRunes[j].GetComponent<Image>();
        bgroot.transform.DOComplete();
        bgroot.DOFade(0f, 0.5f);
      }

      // At level 4 the dimming loop has just faded rune 4 out, so it is faded back in here and all
      // five runes end up lit.
      if (Singleton<Session>.Instance.DifficultyLevel == 4) {
       BlueRunes[4].GetComponent<Image>().DOFade(1f, 0.5f);
      }
    }
  }

  void Start() {
    // For example, if the class can reach level 2, buttons and texts 3 and 4 are hidden.
    for (int i = Singleton<Data>.Instance.DifficultyAvailableToCurrentClass() + 1; i < 5; i++) {
      ChallengeButtons[i].gameObject.SetActive(false);
      ChallengeText[i].gameObject.SetActive(false);
    }


    Timeline.Instance.QueueAction(new DropObjectIntoPositionTask(Pendant, true, 0.5f));

    Sync();
  }

  private void UpdateBonuses(int selectedIndex = 0, bool animate = false) {
    // Descriptions 0 through selectedIndex fade in and the rest fade out. The alpha checks skip
    // texts that are already at the target.
    for (int i = 0; i < selectedIndex + 1; i++) {
      if (ChallengeText[i].color.a < 1f) {
        ChallengeText[i].DOFade(1f, 0.5f);
      }
    }

    for (int i = selectedIndex + 1; i < 5; i++) {
      if (ChallengeText[i].color.a > 0f) {
        ChallengeText[i].DOFade(0f, 0.5f);
      }
    }

    // The multiplier uses _currentLevel rather than selectedIndex. From Awake both are 0.
    ScoreMultiplier.text = string.Format(Strings.SCORE_MULTIPLIER, 1 + Data.CHALLENGE_MULTIPLIERS[_currentLevel]);

  }

  public static DifficultySelectionView Create() {
    var instance = Prefab<DifficultySelectionView>.CreatePrefab(Sprites.PREFAB_UI_PATH);

    return instance;
  }

}
