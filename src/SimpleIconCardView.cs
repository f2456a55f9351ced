using UnityEngine;
using System;
using DG.Tweening;

public class SimpleIconCardView : CardView, IChoiceSelector
{

    public GameObject Front;
    public UnityEngine.UI.Image Icon;
    public UnityEngine.UI.Text ChoiceInfo;
    public UnityEngine.UI.Text Title;
    public GameObject Back;
    
    public UnityEngine.UI.Image SplashOverlay;
    public UnityEngine.UI.Image BackIcon;
    public UnityEngine.UI.Image BackColorSplash;

    /// <summary>
    /// The direction this card is currently swiping toward.
    /// -1=left, 1=right, and 0=none
    /// </summary>
    int _currentDirection;

    SimpleIconCard _card;

    public static SimpleIconCardView Create()
    {
        SimpleIconCardView view = Prefab<SimpleIconCardView>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        return view;
    }

    /// <summary>
    /// Sets the color of the overlay that highlights the card in the 'choice' state. This will overwrite the 
    /// setting that was part of the Card data struct.
    /// </summary>
    /// <param name="color">the theme color to set for this card</param>
    public void SetSplashColor(Color color)
    {
        SplashOverlay.color = color;
    }

    /// <summary>
    /// Adds a ChoiceView and relays its drag and swipe events through this view. Handlers are
    /// removed before being added so that each fires once per event from this component.
    /// </summary>
    public SimpleIconCardView AddChoiceCapability()
    {
        gameObject.AddComponent<ChoiceView>();
        ChoiceView choice = gameObject.GetComponent<ChoiceView>();

        choice.Dragged -= ChoiceView_Dragged;
        choice.Swiped -= ChoiceView_Swiped;

        choice.Dragged += ChoiceView_Dragged;
        choice.Swiped += ChoiceView_Swiped;

        return this;
    }

    public SimpleIconCardView NoSlamSound()
    {
        Destroy(gameObject.GetComponent<SlamSoundGenerator>());
        return this;
    }

    public delegate void OnSwipeHandler(int direction);
    public event OnSwipeHandler Swiped;
    void ChoiceView_Swiped(int direction)
    {
        if (Swiped != null)
        {
            Swiped(direction);
        }
    }

    /// <summary>
    /// The delegate method which apps register with to receive drag info.
    /// </summary>
    /// <param name="directionGradient">a floating point value ranging from -1.0 (LEFT) to 1.0 (RIGHT)
    /// where 0 represents no directional preference (neither left nor right)</param>
    public delegate void OnDragHandler(float directionGradient);
    public event OnDragHandler Dragged;

    /// <summary>
    /// The intermediary message-passing mechanism between the raw ChoiceView callback and 
    /// the OnDragHandler event which external components will subscribe to.
    /// </summary>
    /// <param name="directionGradient">a floating point value ranging from -1.0 (LEFT) to 1.0 (RIGHT)
    /// where 0 represents no directional preference (neither left nor right)</param>
    void ChoiceView_Dragged(float directionGradient)
    {
        // Past 0.7 either way the card counts as choosing a side and shows that side's text. The
        // sound plays only when the direction changes, so holding a drag at 0.9 plays it once and
        // not every frame.
        if (directionGradient < -0.7f)
        {
            ChoiceInfo.text = _card.LeftText;
            if (_currentDirection != -1)
            {
                FMODUnity.RuntimeManager.PlayOneShot(Sounds.CHOICE_LEFT);
            }
            _currentDirection = -1;
        }
        else if (directionGradient > 0.7f)
        {
            ChoiceInfo.text = _card.RightText;
            if (_currentDirection != 1)
            {
                FMODUnity.RuntimeManager.PlayOneShot(Sounds.CHOICE_RIGHT);
            }
            _currentDirection = 1;
        }
        else
        {
            // Back in the neutral band, so any tooltip is dismissed, the choice text is cleared
            // and the direction resets. Crossing 0.7 again will play the sound again.
            Singleton<TooltipManager>.Instance.Dismiss();
            ChoiceInfo.text = String.Empty;
            _currentDirection = 0;
        }

        // External subscribers get every gradient, including the ones inside the neutral band.
        if (Dragged != null)
        {
            Dragged(directionGradient);
        }
    }

    /// <summary>
    /// Shows/hides the card-front
    /// </summary>
    /// <param name="shouldShowCardFace">boolean</param>
    public override void ShowCardFace(bool shouldShowCardFace)
    {
        Front.SetActive(shouldShowCardFace);
        Back.SetActive(!shouldShowCardFace);
    }

    /// <summary>
    /// Shows/hides the whole card-back element
    /// </summary>
    /// <param name="shouldShowCardBack">boolean</param>
    public override void ShowCardBack(bool shouldShowCardBack)
    {
        Front.SetActive(!shouldShowCardBack);
        Back.SetActive(shouldShowCardBack);
    }

    public void Dismiss()
    {
        var canvasGroup = gameObject.GetComponent<CanvasGroup>();
        // Needs a CanvasGroup on this object. The object is destroyed only after the 0.35 second
        // fade ends.
        canvasGroup.DOFade(0f, 0.35f).OnComplete(() =>
        {
            Destroy(gameObject);
        });
    }

    /// <summary>
    /// Subscribes straight to ChoiceView, bypassing the text and sound handling in
    /// ChoiceView_Dragged. Needs AddChoiceCapability to have run first, and nothing here
    /// unsubscribes.
    /// </summary>
    public void AddDragHandler(Action<float> dragged)
    {
        gameObject.GetComponent<ChoiceView>().Dragged += (float gradient) => { dragged(gradient); };
    }

    public void AddSwipeHandler(Action<int> swiped)
    {
        gameObject.GetComponent<ChoiceView>().Swiped += (int direction) => { swiped(direction); };
    }

    public void IntroAnimation()
    {
        Flip();
    }

    public void SetChoiceInfo(string text)
    {
        ChoiceInfo.text = text;
    }

    /// <summary>
    /// The model must be a SimpleIconCard. Any other type leaves _card null, and reading Title then
    /// throws. ColorSplash overrides the splash color only when it has a value.
    /// </summary>
    public void Attach(object model)
    {
        _card = model as SimpleIconCard;
        Title.text = _card.Title;
        Icon.sprite = Resources.Load<Sprite>(_card.SpritePath);
        ChoiceInfo.text = String.Empty;

        if (_card.ColorSplash != null)
        {
            SetSplashColor(_card.ColorSplash.Value);
        }

        DecorateCardBack();
    }

    void DecorateCardBack()
    {
        // The card back is decorated only when both images exist and a biome is set. Otherwise it
        // keeps its prefab look.
        if (BackIcon != null && BackColorSplash != null && Singleton<Session>.Instance.CurrentBiome != null)
        {
            BackIcon.sprite = Resources.Load<Sprite>(Singleton<Session>.Instance.CurrentBiome.SpriteName);
            BackColorSplash.color = Singleton<Session>.Instance.CurrentBiome.OverlayColor;
        }
    }

    public void SetIsEnabled(bool isEnabled)
    {
        // Needs a ChoiceView on the object, so AddChoiceCapability must run first.
        gameObject.GetComponent<ChoiceView>().IsDisabled = !isEnabled;
    }

    public void Finish()
    {
        Dismiss();
    }

    /// <summary>
    /// Builds a new card view with choice capability; this instance does not become the selector.
    /// </summary>
    public IChoiceSelector CreateSelector()
    {
        return Create().AddChoiceCapability();
    }

    public GameObject Self()
    {
        return gameObject;
    }
}
