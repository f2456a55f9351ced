/*
 * Each handler returns a changed Copy of the given DecisionState and leaves the input untouched,
 * so DecisionView can swap whole states in one step.
 */
using UnityEngine;

public class DecisionController
{
    public DecisionState OnChoiceCardDragged(DecisionState currentState, float directionGradient)
    {
        var newState = currentState.Copy();
        // The tooltip shows once the drag passes 0.7 either way. A gradient of −0.8 shows it; 0.5
        // hides it.
        newState.IsShowingTooltip = Mathf.Abs(directionGradient) > 0.7f;
        newState.ChooseCardDirectionGradient = directionGradient;
        return newState;
    }

    public DecisionState OnChoiceCardSwiped(DecisionState currentState, int direction)
    {
        var newState = currentState.Copy();
        newState.IsShowingTooltip = false;
        newState.SelectedDirection = direction;
        return newState;
    }

    public DecisionState OnDismiss(DecisionState currentState)
    {
        var newState = currentState.Copy();
        newState.IsDismissed = true;
        return newState;
    }

    public DecisionState AfterActionTriggered(DecisionState currentState)
    {
        var newState = currentState.Copy();
        // Resetting the direction to 0 means the re-render from SetState does not run the swipe
        // action a second time in DecisionView.ReactToStateChange.
        newState.SelectedDirection = 0;
        newState.ShowDismissCardAnimation = true;
        return newState;
    }
}
