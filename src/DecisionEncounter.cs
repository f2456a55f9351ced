/*
 * Runs a scripted decision encounter. DecisionData bundles the view properties with the callbacks,
 * and DecisionEncounter looks one up, removes it from the session's pending side quests and shows
 * it in a DecisionView. The begin callback runs before the view exists. The left and right
 * callbacks are attached to the view, and the launch callback runs once the view is built. The
 * encounter closes when the view raises Finished.
 */
using System;
using UnityEngine;

public class DecisionData
{
    public string Id;
    public DecisionView.DecisionProps Props;
    /// <summary>
    /// Defaults to a no-op so SetupView can call it without a null check; the launch, left and
    /// right actions have no default.
    /// </summary>
    public Action<DecisionData> BeginAction = (data) => { };
    public Action<DecisionView> LaunchAction;
    public Action<DecisionView> LeftAction;
    public Action<DecisionView> RightAction;
    public int MinLevel;
    public bool ShouldExclude;
}

[Serializable]
public class DecisionEncounter : EncounterCard
{
    [NonSerialized]
    private DecisionView _decisionView;
    public string Id;

    /// <summary>
    /// Unlike the parameterless constructor, this one sets no title, sprite or colour.
    /// </summary>
    public DecisionEncounter(string id)
    {
        Id = id;
    }

    public DecisionEncounter() : base()
    {
        Title = "Xxxxx";
        SpritePath = Sprites.ENCOUNTER_POTION;
        ColorSplash = Colors.ABILITY_ICE;
    }

    public override void Begin()
    {
        FMODUnity.RuntimeManager.PlayOneShot(Sounds.DECISION_ENCOUNTER, new Vector3());

        base.Begin();
        BattleApp.Instance.BeginEncounter(this);
    }

    public override void SetupView()
    {
        // Defaults to the first valid quest; a non-empty Id overrides it, and then ValidQuests is
        // not read, so it may be empty.
        DecisionData decision;
        if (String.IsNullOrEmpty(Id)) {
            decision = DecisionLookup.ValidQuests()[0];
            decision = DecisionLookup.LookupByName(decision.Id);
        } else {
            decision = DecisionLookup.LookupByName(Id);
        }

        // Removing by id takes the decision out of the session's side quest pool.
        Session.Instance.PotentialSideQuests.Remove(decision.Id);

        decision.BeginAction(decision);
        _decisionView = DecisionView.Show(decision.Props);
        _decisionView.CardView.AddChoiceCapability();
        _decisionView.gameObject.GetComponentInChildren<ChoiceView>().IsNoFlip = true;
        _decisionView.SetLeftAction(decision.LeftAction);
        _decisionView.SetRightAction(decision.RightAction);
        _decisionView.gameObject.Ui().MoveToModal(0);
        _decisionView.Finished += _decisionView_Finished;

        // Once we construct the view, we have actions to perform after the card appears
        if (decision.LaunchAction != null) {
            decision.LaunchAction(_decisionView);
        }
    }

    /// <summary>
    /// Empty so the base subscription to View's events is skipped; this class shows its card
    /// through _decisionView instead.
    /// </summary>
    public override void AfterViewReady()
    {
    }

    private void _decisionView_Finished()
    {
        BattleApp.Instance.FinishCurrentEncounter();
    }

    public override void SwipeLeft()
    {
        base.SwipeLeft();
    }

    public override void SwipeRight()
    {
        base.SwipeRight();
    }
}
