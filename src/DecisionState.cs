using System;
using UnityEngine;

[Serializable]
public class DecisionState
{
    public string Title;
    public string Text;
    public string LeftTooltipText;
    public string RightTooltipText;
    
    public SimpleIconCard Card;

    public bool IsShowingTooltip;
    public float ChooseCardDirectionGradient;
    public int SelectedDirection;

    public bool IsDismissed;
    public bool ShowDismissCardAnimation;

    public DecisionState()
    {
    }

    /// <summary>
    /// Card is shared with the copy, not duplicated. ShowDismissCardAnimation is not carried over:
    /// each state that sets it finishes the card again when rendered.
    /// </summary>
    public DecisionState Copy()
    {
        return new DecisionState
        {
            Title = Title,
            Text = Text,
            LeftTooltipText = LeftTooltipText,
            RightTooltipText = RightTooltipText,
            Card = Card,
            IsShowingTooltip = IsShowingTooltip,
            ChooseCardDirectionGradient = ChooseCardDirectionGradient,
            SelectedDirection = SelectedDirection,
            IsDismissed = IsDismissed
        };
    }
}
