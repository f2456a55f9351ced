/*
 * Keeps a single deck viewer alive across scene loads, created offscreen the first time Instance
 * is read. Awake builds the first pool of card views. Bind fills that pool with the hero's cards,
 * hides spare views and sizes the scroll content, calling RenderCards to grow the pool when
 * needed. Start places the papers, scroll view and cancel button relative to the camera's
 * orthographic size, and Reset moves them back. A click on a card raises CardTapped through a
 * debounce, unless _distanceDragged exceeds 5.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using System;
using UnityEngine.UI;
using DG.Tweening;
using FMODUnity;

/// <summary>
/// Lazily created, persistent deck viewer that reuses a pool of card views and shows the hero's
/// cards in rows of three.
/// </summary>
public class ShowDeckView : MonoBehaviour {

    public static string GAMEOBJECT_NAME = "#show_deck_view";

    static ShowDeckView _instance;

    public GameObject TopPaper;
    public GameObject BottomPaper;
    public Text Title;
    public Text Info;
    public GameObject CancelButton;
    public GameObject CardAnchor;
    public Text GoldText;
    public ScrollRect ScrollView;
    public GameObject ScrollContent;
    public bool IsScrollEnabled = true;

    readonly int CARDS_PER_ROW = 3;
    readonly int ROW_SPACING = 520;
    readonly int COLUMN_SPACING = 300;
    readonly int CARD_CELL_HEIGHT = 478;


    bool _isDragging = false;
    Vector3? _previousMousePosition = null;
    float _distanceDragged = 0;
    Vector3 _cameraStartPosition;
    Vector3 _topBarStartingPosition;
    Vector3 _cancelButtonLocalStartingPosition;
    List<AbilityCard> _views = new List<AbilityCard>();

    public static ShowDeckView Instance {
        get {
            // Unity's overloaded == also treats a destroyed object as null, so a new viewer is
            // built if the previous one was destroyed.
            if (_instance == null) {
                _instance = Prefab<ShowDeckView>.CreatePrefab(Sprites.PREFAB_UI_PATH);
                Ui.MoveOffscreen(_instance.gameObject);
            } 

            return _instance;
        }
    }

    void Awake() {
        RenderCards();
    }

    public delegate void OnCancelHandler();
    public event OnCancelHandler Canceled;

    void Start() {
        this.name = GAMEOBJECT_NAME;
        _cameraStartPosition = CardAnchor.transform.position;

        DontDestroyOnLoad(this.gameObject);

        CancelButton.GetComponentInChildren<Button>().onClick.AddListener(() => {
            BattleApp.Instance.DismissDeckView();

            if (Canceled != null) {
                Canceled();
            }
        });

        // Placed last among its siblings so the cancel button draws above the papers and the
        // scroll view.
        this.CancelButton.gameObject.transform.SetAsLastSibling();

        // Recomputed from the camera so the top paper sits just below the top edge of the visible
        // area at any orthographic size.
        _topBarStartingPosition = new Vector3(TopPaper.gameObject.transform.position.x, Camera.main.orthographicSize - CameraUtil.PercentOfOrthoSize(0.12f), TopPaper.gameObject.transform.position.z);
        GoldText.text = Singleton<Session>.Instance.Gold + Strings.GOLD_ICON;

        TopPaper.gameObject.transform.localPosition = _topBarStartingPosition;
        BottomPaper.gameObject.transform.localPosition = new Vector3(BottomPaper.gameObject.transform.position.x, -Camera.main.orthographicSize + CameraUtil.PercentOfOrthoSize(0.05f), BottomPaper.gameObject.transform.position.z);

        CancelButton.gameObject.AlignToBottom(0.15f);

        // Saved after AlignToBottom, so Reset returns the button to its aligned spot rather than
        // its prefab position.
        _cancelButtonLocalStartingPosition = CancelButton.gameObject.transform.localPosition;

        // The visible height of an orthographic camera is twice its orthographicSize, so the
        // scroll view spans the full screen height before being shifted down.
        ScrollView.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(ScrollView.gameObject.GetComponent<RectTransform>().sizeDelta.x, Camera.main.orthographicSize * 2);
        ScrollView.gameObject.transform.localPosition = Vector3.zero;
        ScrollView.gameObject.transform.localPosition += new Vector3(0, -CameraUtil.PercentOfOrthoSize(0.30f), 0);

    }

    /// <summary>
    /// Relies on Start having captured the starting positions, and scrolls the content back to the
    /// top.
    /// </summary>
    public void Reset() {
        this.CancelButton.gameObject.transform.localPosition = _cancelButtonLocalStartingPosition;
        this.TopPaper.gameObject.transform.localPosition = _topBarStartingPosition;
        this.ScrollView.content.transform.localPosition = Vector3.zero;
    }

    void Instance_GoldCountUpdated(int goldAcquired, int newTotalGold) {
        this.GoldText.text = newTotalGold + Strings.GOLD_ICON;
    }

    public void ApplyToEachCard(Action<AbilityCard> action) {
        foreach (var card in _views) {
            action(card);
        }
    }

    public void Bind() {
        // The view outlives its scene, so it follows the gold of the current BattleApp.
        GoldText.text = Singleton<Session>.Instance.Gold + Strings.GOLD_ICON;
        // Removing the handler before adding it keeps a single subscription when Bind is called
        // repeatedly.
        BattleApp.Instance.GoldCountUpdated -= Instance_GoldCountUpdated;
        BattleApp.Instance.GoldCountUpdated += Instance_GoldCountUpdated;

        // Bind data 
        int didx = 0;
        // The pool grows by 50 views whenever the hero has more cards than it holds.
        foreach (AbilityData data in BattleApp.Instance.HeroView.Data.AllCards) {
            // didx reaches Count only when every pooled view is already in use, so RenderCards
            // appends the next batch before _views[didx] is read.
            if (didx == _views.Count)
                RenderCards();
            _views[didx].Attach(data);
            _views[didx].gameObject.SetActive(true);
            didx++;
        }

        // Disable others
        for (int i = didx; i < _views.Count; ++i) {
            _views[i].gameObject.SetActive(false);
        }

        // The height is full rows times 478 plus a 1000-unit margin, and integer division drops
        // any partial row. For example, 10 cards give 10 / 3 = 3 rows, so 3 * 478 + 1000 = 2434.
        ScrollContent.GetComponent<RectTransform>().sizeDelta = new Vector2(ScrollContent.GetComponent<RectTransform>().sizeDelta.x, (BattleApp.Instance.HeroView.Data.AllCards.Count / CARDS_PER_ROW * CARD_CELL_HEIGHT) + 1000);
    }

    void OnDestroy() {
        BattleApp.Instance.GoldCountUpdated -= Instance_GoldCountUpdated;
    }

    public delegate void OnCardTappedHandler(AbilityCard card);
    /// <summary>
    /// When user taps a card.
    /// </summary>
    public event OnCardTappedHandler CardTapped;


    public void RenderCards() {

        // New views go on from the last row of the pool.
        int cardCount = _views.Count;
        float startingXPosition = CardAnchor.GetX();
        // New views continue below the existing rows. With 50 views already pooled, 50 / 3 = 16
        // rows, so the next card starts 16 * 520 = 8320 units below the anchor, in column 50 % 3 =
        // 2.
        float startingYPosition = CardAnchor.GetY() - cardCount / CARDS_PER_ROW * ROW_SPACING;

        // Adds 50 placeholder attack cards to the pool; Bind attaches real data and hides the rest.
        for (int i = 0; i < 50; ++i) {
            var data = AbilityFactory.Attack();

            AbilityCard view = Ui.ShowAbilityView(data);

            // Each card gets a random tilt of 2 to 6 degrees, because Random.Range excludes its
            // int maximum, multiplied by CoinFlip().
            view.transform.rotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(2, 7) * MiscUtil.CoinFlip());
            view.transform.localScale = new Vector3(0.7f, 0.7f, 1);
            view.Parent(ScrollContent);
            view.transform.position = new Vector3(
                startingXPosition + ((cardCount % CARDS_PER_ROW) * COLUMN_SPACING),
                startingYPosition,
                CardAnchor.GetZ());

            _views.Add(view);

            view.Clicked += delegate (AbilityCard card, AbilityData cardData) {
                // A click at the end of a drag longer than 5 units counts as scrolling, not as a
                // tap.
                if (Mathf.Abs(_distanceDragged) > 5) {
                    return;
                }
                Singleton<DebounceHelper>.Instance.Debounce("cardTappedShowDeckView", () => {
                    RuntimeManager.PlayOneShot(Sounds.BUTTON_CLICK);
                    if (CardTapped != null) {
                        CardTapped(card);
                    }
                });
            };

            cardCount++;
            // After every third card, the next row starts back at the anchor's x and one
            // ROW_SPACING lower.
            if (cardCount % CARDS_PER_ROW == 0) {
                startingXPosition = CardAnchor.GetX();
                startingYPosition -= ROW_SPACING;
            }
        }
    }


    public void Dismiss() {
        CancelButton.gameObject.transform.DOLocalMoveZ(-100, 0.15f).OnComplete(() => {
        });
    }

}
