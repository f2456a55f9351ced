/*
 * Modal sheet describing one unit. Show instantiates the prefab, sets Unit, plays a woosh sound
 * and moves the sheet to the modal layer. Start, which runs afterwards, reads Unit to fill health,
 * stamina, speed, name, description and sprite, adds one BuffInfoRow per effect and scales the
 * sheet in. The close button scales it out, destroys it and fades the shade.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using FMODUnity;

public class CharacterSheet : MonoBehaviour
{
    public GameObject Root;
    public Shade Shade;
    public Text Title;
    public Text Info;
    public Image Character;
    public Image AlignmentIcon;
    public Button CloseButton;
    public Unit Unit;
    public GameObject Sticker;
    public GameObject BuffInfoRoot;
    public Text HealthText;
    public Text StaminaText;
    public Text SpeedText;
    public Text XpText;

    private static readonly int BUFF_INFO_ROW_HEIGHT = 180;

    void Start()
    {
        this.gameObject.name = "#character_sheet";

        HealthText.text = Unit.Hp.Current + "/" + Unit.Hp.Max;
        StaminaText.text = Unit.Stamina.Current + "/" + Unit.Stamina.Max;
        SpeedText.text = Unit.Speed.Max.ToString();

        Title.text = Unit.Name;
        Info.text = Unit.Description;
        Character.sprite = Resources.Load<Sprite>(Unit.SpriteName);
        CloseButton.onClick.AddListener(() =>
        {
            OnClose();
        });

        // Heroes hide the sticker and use the health sprite as the alignment icon, while monsters
        // get an XP line from GameData. Other units keep the prefab's defaults.
        if (Unit is Hero)
        {
            Sticker.SetActive(false);
            AlignmentIcon.sprite = Resources.Load<Sprite>(Sprites.HEALTH);
        }
        else if (Unit is Monster)
        {
            XpText.text = "+" + GameData.Instance.XpForMonster(Unit as Monster) + " " + Strings.XP;
        }

        var rectTransform = BuffInfoRoot.GetComponent<RectTransform>();
        // The buff area is 180 tall per effect with its width kept, so 3 effects give 540.
        rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, Unit.EffectsRef.Count * BUFF_INFO_ROW_HEIGHT);

        foreach (var effect in Unit.EffectsRef)
        {
            var birs = BuffInfoRow.Show(effect);
            birs.gameObject.Parent(BuffInfoRoot);
        }

        // Starting at zero scale makes the sheet grow in over 0.25 s.
        Root.transform.localScale = Vector3.zero;
        Root.transform.DOScale(1f, 0.25f);
    }

    void OnClose()
    {
        // Destroy waits for the scale-out to complete, while the shade fades at the same time.
        Root.transform.DOScale(0f, 0.25f).OnComplete(() => Destroy(this.gameObject));
        Shade.FadeOut();
    }

    public static CharacterSheet Show(Unit unit)
    {
        var characterSheet = Prefab<CharacterSheet>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        characterSheet.Unit = unit;
        RuntimeManager.PlayOneShot(Sounds.WOOSH);
        Ui.MoveToModal(characterSheet.gameObject, 0);
        return characterSheet;
    }
}
