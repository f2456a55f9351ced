/*
 * Applies a DecisionState to a DecisionView: the story text, the card, a side-specific tooltip
 * while dragging, and the exit and card-finish animations.
 */
using UnityEngine;

public class DecisionRenderer: WidgetRenderer<DecisionState, DecisionView>
{
    public override void Bind(DecisionState state, DecisionView view)
    {
        view.Story.text = string.Format(Strings.DECISION_STORY_TEMPLATE, state.Title, state.Text);
        view.CardView.Attach(state.Card);
        if (state.IsShowingTooltip)
        {
            // A negative gradient uses the left text and a positive one uses the right. Exactly 0
            // with the tooltip on neither shows nor dismisses.
            if (state.ChooseCardDirectionGradient < 0.0f)
            {
                Singleton<TooltipManager>.Instance.Show(state.Card.Title, state.LeftTooltipText);
            }
            else if (state.ChooseCardDirectionGradient > 0.0f)
            {
                Singleton<TooltipManager>.Instance.Show(state.Card.Title, state.RightTooltipText);
            }
        }
        else
        {
            Singleton<TooltipManager>.Instance.Dismiss();
        }

        if (state.IsDismissed)
        {
            view.PlayDismissAnimation();
        }
        if (state.ShowDismissCardAnimation)
        {
            // The card's ChoiceView plays its own finish, separate from the dialog's exit
            // animation.
            view.CardView.gameObject.GetComponent<ChoiceView>().Finish();
        }
    }
}
