/*
 * Builds the end-of-run summary. Start reports the score, captures the saved gem total, erases the
 * session and wires the buttons. It then shows the gems earned and the difficulty multiplier, and
 * sizes the deck grid. OnAnimationComplete runs two coroutines side by side, each with its own
 * FMOD instance: one pops every hero card into the grid, the other flies one gem per earned gem to
 * the gem overlay.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class BaseGameOverScreen : MonoBehaviour {
    public Button CloseButton;
    public Button ShareButton;
    public GameObject DeckSummaryContainer;
    public Text FinalScoreText;
    public Text MultiplierLabel;
    public Text MultiplierText;
    FMOD.Studio.EventInstance _gemCollectingSound;
    FMOD.Studio.EventInstance _deckReshuffleSound;
    protected virtual void Start() {
        ScoreReporter.ReportScore();
        // Captured before Erase or any gem animation changes Gems.
        int originalGemCount = PersistentData.Instance.Gems;
        Session.Instance.Erase();
        CloseButton.onClick.AddListener(() => {
            // Built from the captured total, so gems already added one at a time in StartFlyGems
            // are not counted twice.
            PersistentData.Instance.Gems = originalGemCount + Stats.GemsEarned();
            PersistentData.Instance.Save();
            Timeline.Instance.QueueAction(new NavigateToSceneTask(Scenes.MAIN_MENU));
        });

        ShareButton.onClick.AddListener(() => {
            ShareScreenshot.Share("Check it out!!");
        });

        FinalScoreText.text = Stats.GemsEarned().ToString();
        // A negative difficulty hides the multiplier. Otherwise the level indexes
        // DemonModeDifficultyManager.MULTIPLIERS.
        if (Session.Instance.DifficultyLevel >= 0) {
            MultiplierLabel.gameObject.SetActive(true);
            MultiplierText.gameObject.SetActive(true);
            MultiplierText.text = DemonModeDifficultyManager.MULTIPLIERS[Session.Instance.DifficultyLevel] + "x";
        } else {
            MultiplierLabel.gameObject.SetActive(false);
            MultiplierText.gameObject.SetActive(false);
        }
        
        var gridLayoutGroup = DeckSummaryContainer.gameObject.GetComponent<GridLayoutGroup>();
        // Bigger decks get narrower cells while the height stays the same. For example, 20 cards
        // fall in the 27 band and get 47-wide cells, and 40 cards get 25.
        if (Session.Instance.Hero.AllCards.Count <= 16) {
            gridLayoutGroup.cellSize = new Vector2(82, gridLayoutGroup.cellSize.y);
        } else if (Session.Instance.Hero.AllCards.Count <= 18) {
            gridLayoutGroup.cellSize = new Vector2(68, gridLayoutGroup.cellSize.y);
        } else if (Session.Instance.Hero.AllCards.Count <= 27) {
            gridLayoutGroup.cellSize = new Vector2(47, gridLayoutGroup.cellSize.y);
        } else if (Session.Instance.Hero.AllCards.Count <= 36) {
            gridLayoutGroup.cellSize = new Vector2(36, gridLayoutGroup.cellSize.y);
        } else {
            gridLayoutGroup.cellSize = new Vector2(25, gridLayoutGroup.cellSize.y);
        }
    }

    void OnShareCompleted(VoxelBusters.NativePlugins.eShareResult result) {
    }

    public void OnAnimationComplete() {
        GemOverlayView.Show();
        StartCoroutine(StartAddDeck());
        StartCoroutine(StartFlyGems());
    }

    IEnumerator StartFlyGems() {
        _gemCollectingSound = FMODUnity.RuntimeManager.CreateInstance(Sounds.GEM_COLLECTING);
        _gemCollectingSound.start();
        // Stats.GemsEarned() is evaluated again on every pass.
        for (int i = 0; i < Stats.GemsEarned(); i++) {
            var gem = Prefab<Gem>.CreatePrefab(Sprites.PREFAB_UI_PATH);
            Ui.MoveToModal(gem.gameObject);
            gem.gameObject.transform.position = FinalScoreText.gameObject.transform.position;
            // Scatters each gem up to 79 units horizontally and 39 vertically from the score text,
            // with each sign taken from CoinFlip.
            gem.gameObject.transform.position += new Vector3(MiscUtil.CoinFlip() * Random.Range(0, 80), MiscUtil.CoinFlip() * Random.Range(0, 40), 0);
            // The gem counter's transform position is treated as a screen point and converted to
            // world space.
            var destination = Camera.main.ScreenToWorldPoint(GemOverlayView.Instance.GemCount.gameObject.transform.position);
            // Each arriving gem adds one to the stored count and then destroys itself.
            gem.gameObject.transform.DOMove(destination, 0.5f).OnComplete(() => { PersistentData.Instance.UpdateGems(1); Destroy(gem.gameObject); });
            // The gap between gems is 2 to 24 divided by 400, so roughly 5 to 60 ms.
            yield return new WaitForSeconds(Random.Range(2, 25) / 400.0f);
        }
        yield return new WaitForSeconds(0.3f);
        // After a short pause the gems are saved and the collecting sound fades out.
        PersistentData.Instance.Save();
        _gemCollectingSound.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
    }

    IEnumerator StartAddDeck() {
        _deckReshuffleSound = FMODUnity.RuntimeManager.CreateInstance(Sounds.CARD_DECK_RESHUFFLE);
        _deckReshuffleSound.start();
        foreach (var card in Session.Instance.Hero.AllCards) {
            var cardView = Ui.ShowAbilityView(card);
            // Each card grows from zero to a 0.25 scale with an OutBack overshoot, and cards start
            // 50 ms apart.
            cardView.gameObject.transform.localScale = new Vector3(0, 0);
            cardView.gameObject.transform.SetParent(DeckSummaryContainer.transform);
            cardView.gameObject.transform.DOScale(0.25f, 0.1f).SetEase(Ease.OutBack);
            yield return new WaitForSeconds(0.05f);
        }
        _deckReshuffleSound.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
    }

    /// <summary>
    /// Stops both sound instances immediately and releases them when the screen is destroyed.
    /// </summary>
    void OnDestroy() {
        if (_gemCollectingSound != null) {
            if (_gemCollectingSound != null) _gemCollectingSound.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
            if (_deckReshuffleSound != null) _deckReshuffleSound.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
            if (_gemCollectingSound != null) _gemCollectingSound.release();
            if (_deckReshuffleSound != null) _deckReshuffleSound.release();
        }
    }
}
