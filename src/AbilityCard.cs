using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// The view of one ability card. It carries a ChoiceView, so a drawn card is played or skipped by
/// swiping it right or left, as the encounter cards are.
/// </summary>
public class AbilityCard : CardView, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
    public GameObject Front;
    public GameObject Back;
    public GameObject Highlight;
    public Text Title;
    public Text Level;
    public Text Stamina;
    public Text Description;
    public Image Art;
    public Image Splash;
    public Image[] ChargeIcons;

    public AbilityData Data;

    public delegate void OnClickedHandler(AbilityCard card, AbilityData data);
    public event OnClickedHandler Clicked;

    public delegate void OnPointerEnteredHandler(AbilityData data);
    public event OnPointerEnteredHandler PointerEntered;

    public delegate void OnPointerExitedHandler(AbilityData data);
    public event OnPointerExitedHandler PointerExited;

    /// <summary>
    /// -1 for a swipe left (skip), 1 for a swipe right (play).
    /// </summary>
    public delegate void OnSwipeHandler(int direction);
    public event OnSwipeHandler Swiped;

    void Awake()
    {
        var choice = gameObject.GetComponent<ChoiceView>();
        if (choice == null)
        {
            choice = gameObject.AddComponent<ChoiceView>();
        }
        choice.Swiped += ChoiceView_Swiped;
    }

    void ChoiceView_Swiped(int direction)
    {
        if (Swiped != null)
        {
            Swiped(direction);
        }
    }

    /// <summary>
    /// Shows the card's data and makes this the card's view. Charge icons are lit for a spell's
    /// remaining charges; other cards show none.
    /// </summary>
    public void Attach(AbilityData data)
    {
        if (Data != null)
        {
            Data.LevelUpdated -= Data_LevelUpdated;
        }
        Data = data;
        data.View = this;
        data.LevelUpdated += Data_LevelUpdated;

        Title.text = data.Title;
        Level.text = data.Level.ToRoman();
        Stamina.text = data.Cost.ToString();
        Stamina.gameObject.SetActive(data.CostType != CostType.None);
        Description.text = data.Description;
        Art.sprite = ResourceCache.Instance.GetSprite(data.Sprite);
        Splash.color = data.SplashColor;

        var spell = data as Spell;
        for (int i = 0; i < ChargeIcons.Length; i++)
        {
            ChargeIcons[i].gameObject.SetActive(spell != null && i < spell.Charges.Current);
        }
    }

    /// <summary>
    /// A card upgraded while it is shown (blacksmith, free upgrade) shows its new level and text.
    /// </summary>
    void Data_LevelUpdated()
    {
        Level.text = Data.Level.ToRoman();
        Description.text = Data.Description;
    }

    void OnDestroy()
    {
        if (Data != null)
        {
            Data.LevelUpdated -= Data_LevelUpdated;
        }
    }

    public bool IsSelected
    {
        set { Highlight.SetActive(value); }
    }

    /// <summary>
    /// Lifts the card toward the camera and in front of its siblings before it is moved.
    /// </summary>
    public void Raise()
    {
        gameObject.transform.DOLocalMoveZ(-50, 0.5f, false);
        gameObject.transform.SetAsLastSibling();
    }

    /// <summary>
    /// The compact card for small thumbnails: art, title and level, without the rules text.
    /// </summary>
    public void UseSimpleView()
    {
        Description.gameObject.SetActive(false);
    }

    public void ShowBack()
    {
        ShowCardBack(true);
    }

    public override void ShowCardFace(bool shouldShowCardFace)
    {
        Front.SetActive(shouldShowCardFace);
        Back.SetActive(!shouldShowCardFace);
    }

    public override void ShowCardBack(bool shouldShowCardBack)
    {
        Front.SetActive(!shouldShowCardBack);
        Back.SetActive(shouldShowCardBack);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (Clicked != null)
        {
            Clicked(this, Data);
        }
    }

    /// <summary>
    /// On a touch screen the finger enters the card when it goes down and leaves when it lifts.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (PointerEntered != null)
        {
            PointerEntered(Data);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (PointerExited != null)
        {
            PointerExited(Data);
        }
    }
}
