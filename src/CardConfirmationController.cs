/*
 * Base for the logic behind a SelectAndConfirmDialog: Attach stores the dialog in View, and
 * subclasses override only the hooks they need. Every hook for selection, confirmation, pointer
 * movement and slider completion does nothing by default. The properties supply placeholder texts,
 * no extra info object, no selection widget and a closable dialog.
 */
using UnityEngine;

public abstract class CardConfirmationController
{
    /// <summary>
    /// Null until Attach is called, so hooks that read it rely on Attach running first.
    /// </summary>
    protected SelectAndConfirmDialog View;

    public void Attach(SelectAndConfirmDialog view)
    {
        View = view;
    }

    public virtual void Start()
    {
    }

    public virtual string ConfirmationMessage(AbilityData selectedCard)
    {
        // The default wording is the level-up upgrade confirmation, filled in with the selected
        // card's Title.
        return string.Format(Strings.LEVEL_UP_CONFIRM_UPGRADE, selectedCard.Title);
    }

    public virtual GameObject ExtraInfoProvider
    {
        get
        {
            // Null means the controller supplies no extra info object.
            return null; 
        }
    }

    public virtual CardSelectionWidget CardSelectionWidgetProvider
    {
        get
        {
            return null; 
        }
    }

    public virtual void AfterCardSelected(AbilityData selectedCard)
    {
    }

    public virtual void BeforeConfirmation(AbilityData cardToUpgrade)
    {
    }

    public virtual void AfterConfirmation(AbilityData upgradedCard)
    {
    }

    public virtual void AfterSliderCompleted()
    {
    }

    public virtual void PointerEnter(AbilityData highlightedCard)
    {
    }

    public virtual void PointerExit(AbilityData highlightedCard)
    {
    }

    public virtual bool IsClosable
    {
        get
        {
            return true;
        }
    }

    public virtual string Title
    {
        get
        {
            return "no title";
        }
    }

    public virtual string Subtitle
    {
        get
        {
            return "no subtitle";
        }
    }

    public virtual string TopInfoText
    {
        get
        {
            return string.Empty;
        }
    }
}
