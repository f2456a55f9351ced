/*
 * Presents a Unit as a card-like UI object. Attach binds the view to a unit, subscribes to its
 * effect, HP and stamina events, and writes "current/max" text that the handlers rewrite on each
 * update. Start fills the name and portrait and listens for deck additions, and OnDestroy removes
 * all four subscriptions. Start and OnDestroy both dereference Data, so it must be set, normally
 * by Attach, before they run. The other methods drive tweens and components for raising, lowering,
 * rocking, attack lunges, stacked buff icons and speech bubbles, and a pointer click raises
 * Tapped.
 */
using DG.Tweening;
using FMODUnity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UnitView : CardView, IPointerClickHandler {
    public Unit Data;
    public Text Name;
    public Image Portrait;
    public Image Shadow;
    public Text HealthText;
    public Text StaminaText;
    public GameObject HealthIcon;
    public GameObject StaminaIcon;
    public GameObject BuffAnchor;
    private System.Collections.Generic.List<GameObject> _buffIcons = new System.Collections.Generic.List<GameObject>();
    public delegate void OnTappedHandler(UnitView view);
    public event OnTappedHandler Tapped;

    private void Awake() {
        // GetComponent returns null when no SlamSoundGenerator is on the object, so the prefab
        // must carry one or Awake throws.
        gameObject.GetComponent<SlamSoundGenerator>().Slammed += UnitView_Slammed;
    }

    private void UnitView_Slammed() {
        // Destroying the generator after its first Slammed event means it can fire no further
        // slams for this view.
        Destroy(gameObject.GetComponent<SlamSoundGenerator>());
    }

    public void Rock(bool startRocking) {
        if (startRocking)
        {
            // Each call with true adds another Rock component, and a call with false destroys only
            // the one GetComponent returns.
            gameObject.AddComponent<Rock>();
        }
        else
        {
            Destroy(gameObject.GetComponent<Rock>());
        }
    }

    private void Start () {
        Name.text = Data.Name;
        // For monsters, the display name is replaced by the string Strings.StringById returns for
        // Data.Id.
        if (Data is Monster)
        {
            Name.text = Strings.StringById(Data.Id);
        }
        Data.Deck.CardAdded += Deck_CardAdded;
        Portrait.sprite = Resources.Load<Sprite>(Data.SpriteName);
    }

    private void Deck_CardAdded(AbilityData card) {
        // The argument is ignored because Hp_Updated reads Hp.Current and Hp.Max directly, so any
        // card added to the deck just refreshes the health label.
        Hp_Updated(99);
    }

    /// <summary>
    /// Only the name and portrait are toggled, and the stat labels and icons stay as they are.
    /// </summary>
    public override void ShowCardFace(bool shouldShowCardFace) {
        Name.gameObject.SetActive(shouldShowCardFace);
        Portrait.gameObject.SetActive(shouldShowCardFace);
    }

    public void MakeSimple() {
        HealthText.gameObject.SetActive(false);
        StaminaText.gameObject.SetActive(false);
        HealthIcon.SetActive(false);
        StaminaIcon.SetActive(false);
    }

    public void Attach(Unit data) {
        Data = data;
        data.View = this;
        // Removing first keeps a repeated Attach from subscribing its handlers twice.
        Data.EffectApplied -= Data_EffectApplied;
        data.EffectApplied += Data_EffectApplied;

        data.Hp.Updated -= Hp_Updated;
        data.Hp.Updated += Hp_Updated;
        data.Stamina.Updated -= Stamina_Updated;
        data.Stamina.Updated += Stamina_Updated;
        // The labels are filled here so they show values before any Updated event fires.
        StaminaText.text = Data.Stamina.Current + "/" + Data.Stamina.Max;
        HealthText.text = Data.Hp.Current + "/" + Data.Hp.Max;

        gameObject.name = data.Name;
        // The unit's Start runs after the handlers are hooked, so any EffectApplied, Hp or Stamina
        // event it raises already reaches this view.
        data.Start();
    }

    public void Sync() {
		HealthText.text = (Data.Hp.Current + "/" + Data.Hp.Max);
		StaminaText.text = (Data.Stamina.Current + "/" + Data.Stamina.Max);
	}

    private void Stamina_Updated(int unused) {
        StaminaText.text = Data.Stamina.Current + "/" + Data.Stamina.Max;
    }

    private void Hp_Updated(int unused) {
        HealthText.text = Data.Hp.Current + "/" + Data.Hp.Max;
    }

    public void OnDestroy() {
        // Data must still be set here, because all four unsubscriptions dereference it.
        Data.EffectApplied -= Data_EffectApplied;
        Data.Hp.Updated -= Hp_Updated;
        Data.Stamina.Updated -= Stamina_Updated;
        Data.Deck.CardAdded -= Deck_CardAdded;
    }

    private void Data_EffectApplied(BaseEffect effect) {
        Ui.ShowBuff(effect);
    }

    private void ChangeColor(Color color) {
        foreach(Image image in GetComponentsInChildren<Image>()) {
            // Images whose parent holds a StatBar, and images on objects whose name contains
            // "shadow" (case-sensitive), keep their color.
            if (image.gameObject.transform.parent.GetComponent<StatBar>() == null
                && !image.gameObject.name.Contains("shadow")
            ) {
                image.color = color;
            }
        }
    }

    public void Lower() {
        // Reverses Raise by tweening Z back to 0 over 0.5 and removing the Float component if one
        // exists.
        gameObject.transform.DOLocalMoveZ(0, 0.5f, false);
        if (gameObject.GetComponent<Float>() != null) {
            Destroy(gameObject.GetComponent<Float>());
        }
    }

    public void PulseStamina() {
        // Each element grows to 1.3 over 0.15 and then shrinks back to 1.0 over 0.15.
        StaminaText.gameObject.transform.DOScale(1.3f, 0.15f).OnComplete(() => {
            StaminaText.gameObject.transform.DOScale(1.0f, 0.15f);
        });
        StaminaIcon.gameObject.transform.DOScale(1.3f, 0.15f).OnComplete(() => {
            StaminaIcon.gameObject.transform.DOScale(1.0f, 0.15f);
        });
    }

    public void Raise() {
        // SetAsLastSibling places the view last among its siblings in the hierarchy, which is
        // where Unity's UI draws on top.
        gameObject.transform.DOLocalMoveZ(-50, 0.5f, false);
        gameObject.AddComponent<Float>();
        gameObject.transform.SetAsLastSibling();
    }

    public void AddBuffIcon(GameObject icon) {
        _buffIcons.Add(icon);
        // The integer Random.Range excludes its maximum, so the offset is 0 to 399 units right of
        // the anchor.
        int randomAdditionalXOffset = Random.Range(0, 400);
        icon.transform.position = new Vector3(BuffAnchor.transform.position.x + randomAdditionalXOffset, icon.transform.position.y, icon.transform.position.z);
        UpdateBuffIcons();
    }

    public void ShowBuff(BaseEffect data) {
        ShowBuff buff = Prefab<ShowBuff>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        buff.gameObject.Parent(gameObject);
        buff.gameObject.transform.localPosition = Vector3.zero;
        buff.UpdateWithEffect(data);
        // The popup is centred on the unit, grows to 1.5 over 0.5, and is destroyed when the tween
        // completes.
        buff.gameObject.transform.DOScale(1.5f, 0.5f).OnComplete(() => {
            Destroy(buff.gameObject);
        });
    }

    public void RemoveBuffIcon(GameObject icon) {
        // The icon leaves the list before being destroyed, so the restack never touches it.
        _buffIcons.Remove(icon);
        if (icon != null) {
            Destroy(icon.gameObject);
        }

        UpdateBuffIcons();
    }

    void UpdateBuffIcons() {
        // Stacks from the anchor's y downward in steps of 100. For an anchor at y 500, icons land
        // at 500, 400, 300, 200 and 100. Icons from index 5 on keep their current position.
        int yPos = (int)BuffAnchor.transform.position.y; 

        for (int i = 0; i < _buffIcons.Count; i++) {
            _buffIcons[i].gameObject.transform.position = new Vector3(_buffIcons[i].gameObject.transform.position.x, yPos, BuffAnchor.transform.position.z);
            yPos = yPos - 100;
            if (i == 4) {
                break; // will show max 5 buffs
            }
        }
    }

    public void ShowBubble(GameObject content) {
        SpeechBubble bubble = SpeechBubble.Show(content, 2f);
        // The bubble is placed 80 right of and 120 above the unit.
        Ui.MoveToLayerClose(bubble.gameObject, 0);
        bubble.gameObject.MoveToLocalPositionXY(gameObject.transform.position);
        bubble.gameObject.transform.localPosition += new Vector3(80f, 120f, 0f);
        RuntimeManager.PlayOneShot(Sounds.EXP_GET);
    }

    public void ShowSadBubble() {
        var emoji = Prefab<GameObject>.Create("sadBubble", Sprites.PREFAB_UI_PATH);
        Ui.MoveToLayerClose(emoji, 0);
        emoji.gameObject.MoveToLocalPositionXY(gameObject.transform.position);
        emoji.gameObject.transform.localPosition += new Vector3(80f, 120f, 0f);
        emoji.gameObject.transform.SetParent(gameObject.transform);
        RuntimeManager.PlayOneShot(Sounds.HERO_DEATH);
    }

    public void ShowHappyBubble() {
        // Reuses the "sadBubble" prefab and overwrites its text with ":)".
        var emoji = Prefab<GameObject>.Create("sadBubble", Sprites.PREFAB_UI_PATH);
        Ui.MoveToLayerClose(emoji, 0);
        emoji.gameObject.MoveToLocalPositionXY(gameObject.transform.position);
        emoji.gameObject.transform.localPosition += new Vector3(80f, 120f, 0f);
        emoji.gameObject.transform.SetParent(gameObject.transform);
        emoji.GetComponent<SpeechBubble>().Content.GetComponentInChildren<Text>().text = ":)";
        RuntimeManager.PlayOneShot(Sounds.HAPPY_EMOJI);
    }

    public void ShowXpBubble(int amountGained) {
        // The bubble receives the amount and the result of the session's Xp.Copy().
        XpBubbleContent content = XpBubbleContent.Show(amountGained, Session.Instance.Xp.Copy());
        ShowBubble(content.gameObject);
    }

    public void AnimateAttack(DamageType damageType) {
        // Hero lunge from x 100: it draws back to 70 over 0.3, drives to 160 over 0.2, then snaps
        // to the saved position at 100. For other units every offset is mirrored.
        var originalPosition = gameObject.transform.position; 
        transform.DOMoveX(gameObject.transform.position.x - (30 * AttackDirectionForUnit()), 0.3f).SetEase(Ease.OutQuad).OnComplete(() => {
            transform.DOMoveX(gameObject.transform.position.x + (90 * AttackDirectionForUnit()), 0.2f).SetEase(Ease.InQuad).OnComplete(() => {
                transform.position = originalPosition;
            });
        });
    }

    int AttackDirectionForUnit() {
        // The hero's view gets +1 and every other view gets -1, which flips the lunge direction.
        if (this == Session.Instance.Hero.View) {
            return 1;
        }
        else {
            return -1;
        }
    }

    public void OnPointerClick(PointerEventData eventData) {
        // When no handler is subscribed, a click does nothing.
        if (Tapped != null) {
            Tapped.Invoke(this);
        }
    }
}
