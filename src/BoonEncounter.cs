/*
 * Presents two distinct boon encounter cards as a swipe choice and starts whichever one is picked.
 * ChooseOneEncounter supplies the selector, the animations and the finish flow. The options are
 * generated in the constructor rather than in GenerateOptions, and SetupView generates them again
 * if none exist.
 */
using System;
using UnityEngine;

[Serializable]
public class BoonEncounter : ChooseOneEncounter<SimpleIconCardView, EncounterCard>
{
    public BoonEncounter()
    {
        Title = "FortuneX";
        SpritePath = Sprites.ENCOUNTER_FORTUNE;
        ColorSplash = Colors.COLOR_SPLASH_GREEN;

        _options = Procedural.GenerateTwoUniqueBoons();
    }

    protected override IChoiceSelector CreateSelector()
    {
        IChoiceSelector selector = SimpleIconCardView.Create().AddChoiceCapability().NoSlamSound();
        (selector as SimpleIconCardView).gameObject.name = "boon_selector";

        return selector;
    }

    public override void SetupView()
    {
        if (_options == null)
        {
            // Kind of a hack for now, after we load the scene for the new game, we don't have a best save, so load the new game cards.
            _options = Procedural.GenerateTwoUniqueBoons();
        }

        // Runs before base.SetupView so that the views built from _options show the replaced
        // boons.
        Procedural.ReplaceBoonsIfNecessary(_options);

        base.SetupView();

        // Re-attaches each view to its option after the base class has built it; the left text
        // comes from option 0 and the right from option 1, matching SwipeLeft selecting index 0.
        for (int i = 0; i < _views.Count; i++)
        {
            _views[i].Attach(_options[i]);
        }

        LeftText = _options[0].EncounterAction;
        RightText = _options[1].EncounterAction;

        FMODUnity.RuntimeManager.PlayOneShot(Sounds.FLIP_CARD, new Vector3());
        BattleApp.Instance.BeginEncounter(this);
    }

    /// <summary>
    /// Empty because _options is filled in the constructor and in SetupView; the base calls this
    /// just before it builds the views.
    /// </summary>
    protected override void GenerateOptions()
    {
        // Purposefully empty
    }

    protected override SimpleIconCardView GenerateViewForOption(EncounterCard model, int index)
    {
        var view = SimpleIconCardView.Create();
        view.gameObject.name = "choice" + index;
        view.Attach(model);
        model.PostProcessForBoonEncounter(view);

        return view;
    }

    /// <summary>
    /// Hands control to the chosen card's own Begin.
    /// </summary>
    protected override void ProcessSelectedOption(EncounterCard option)
    {
        option.Begin();
    }
}
