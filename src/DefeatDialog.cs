/*
 * Defeat result panel. Show erases the session and places this panel inside a generic "defeat"
 * dialog. Start reports the score and wires Continue to load the MainMenu scene. It also spawns
 * one animated gem per gem earned and adds those gems to persistent data. Gems pop in at random
 * spots, bounce, then fly into the gem overlay counter and vanish.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class DefeatDialog : MonoBehaviour {
  public Button ContinueButton;
  public Text GemsEarnedCount;
  public static DefeatDialog Instance;

  void Awake() {
    Instance = this;
  }

  void Start() {

    ScoreReporter.ReportScore();

    ContinueButton.onClick.AddListener(() => {
      SceneManager.LoadScene("MainMenu");
    });

    int initialGemCount = Singleton<PersistentData>.Instance.Gems;
    int newGemCount = Singleton<PersistentData>.Instance.Gems + Stats.GemsEarned();

    GemsEarnedCount.text = Stats.GemsEarned().ToString();

    GemOverlayView gemCounter = GemOverlayView.Show();
    // The counter text's position is converted from screen to world space so that the gems can
    // tween toward it.
    Vector3 destination = Camera.main.ScreenToWorldPoint(GemOverlayView.Instance.GemCount.gameObject.transform.position);
    bool first = true;
    for (int i = 0; i < Stats.GemsEarned(); i++) {
      GameObject gem = Prefab<Gem>.CreatePrefab(Sprites.PREFAB_UI_PATH).gameObject;

      Ui.MoveToModal(gem, 0);

      gem.gameObject.transform.localPosition = Vector3.zero;

      gem.gameObject.transform.localPosition += new Vector3(Random.Range(0, 500) * MiscUtil.CoinFlip(), Random.Range(0, 500) * MiscUtil.CoinFlip(), 0);
      gem.gameObject.transform.rotation = Quaternion.Euler(0f, 0f, Random.Range(0, 8) * MiscUtil.CoinFlip());

      gem.gameObject.SetActive(false);

      // A zero-length scale to 6 after a random 0–99 ms delay works as a staggered start timer,
      // and the gem stays inactive until it fires.
      gem.transform.DOScale(new Vector3(6f, 6f, 1f), 0).SetDelay(Random.Range(0, 100) / 1000f).
        OnComplete(() => {
          gem.gameObject.SetActive(true);

          // The sequence is a 0.55 s bounce down to normal size. After a 0.5 s pause, the gem
          // moves to the counter and shrinks to zero over 0.6 s, and then it is destroyed.
          gem.gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), 0.55f).SetEase(Ease.OutBounce).OnComplete(() => {
            gem.gameObject.transform.DOMove(destination, 0.6f).SetDelay(0.5f);
            gem.gameObject.transform.DOScale(Vector3.zero, 0.6f).SetDelay(0.5f).OnComplete(() => {
              if (first) {
                // The counter shows the final total as soon as a gem lands, not counting up per
                // gem.
                gemCounter.GemCount.text = newGemCount.ToString();
              }
              Destroy(gem.gameObject);
            });
          });
        });
    }

    // The gems are saved here, at once, while the animations are still running.
    Singleton<PersistentData>.Instance.UpdateGems(Stats.GemsEarned());
    Singleton<PersistentData>.Instance.Save();
  }

  public static DefeatDialog Show() {

    // A second call returns the existing panel without erasing the session again.
    if (Instance != null) return Instance;

    Singleton<Session>.Instance.Erase();

    GenericDialog genericDialog = GenericDialog.Show(Strings.DEFEAT);


    Ui.MoveToModal(genericDialog.gameObject, 0);

    var instance = Prefab<DefeatDialog>.CreatePrefab(Sprites.PREFAB_UI_PATH);
    instance.Parent(genericDialog.PaperRoot);

    instance.transform.localPosition = Vector3.zero;

    return instance;
  }

}
