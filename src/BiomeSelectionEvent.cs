/*
 * Offers the next two biomes from the session's shared PotentialBiomes list as a left/right choice
 * on a map view. Once a biome is picked, it becomes the current biome and the encounter deck for
 * the next floor is dealt. The constructor takes the two options at once and SetupView shows them.
 * A swipe goes through Finish, which queues a table clear and then a task that builds the floor's
 * encounters and closes the encounter. Swipe left picks the first option and swipe right the
 * second.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class BiomeSelectionEvent : EncounterCard
{
    /// <summary>
    /// Floor whose encounters are generated once a biome is picked; Finish raises a negative value
    /// to 0, so -1 becomes 0.
    /// </summary>
    private int _nextFloor;
    private List<Biome> _biomes;

    [NonSerialized]
    private MapView _mapView;

    /// <summary>
    /// Guards Finish so a second swipe cannot queue the clear and deal tasks again.
    /// </summary>
    private bool _isFinished;

    public BiomeSelectionEvent(int nextFloor)
    {
        _nextFloor = nextFloor;
        SpritePath = Sprites.ENCOUNTER_BIOME_SELECTION;

        GenerateOptions();
    }

    /// <summary>
    /// Takes the first two entries of the shared list and removes them, so the next event offers
    /// different biomes; the list must hold at least two entries, or the indexing throws.
    /// </summary>
    protected void GenerateOptions()
    {
        _biomes = new List<Biome>();
        _biomes.Add(Session.Instance.PotentialBiomes[0]);
        _biomes.Add(Session.Instance.PotentialBiomes[1]);

        Session.Instance.PotentialBiomes.RemoveRange(0, 2);
    }

    public override void SetupView()
    {
        base.SetupView();
        BattleApp.Instance.BeginEncounter(this);

        List<Location> locations = new List<Location>();

        foreach (Biome biome in _biomes)
        {
            locations.Add(new Location(biome.Name, biome.SpriteName));
        }

        // The locations follow the order of _biomes, so the left map location is index 0 and
        // matches SwipeLeft.
        _mapView = MapView.Show(locations);
        Ui.MoveToModal(_mapView.gameObject, -1000);
        Timeline.Instance.QueueAction(new DropObjectIntoPositionTask(_mapView.gameObject, false));

        Singleton<TutorialManager>.Instance.NotifyBiomeSelectionStarted();
    }

    /// <summary>
    /// Left empty so the base subscription to View's swipe and drag events does not run; this class
    /// never assigns View.
    /// </summary>
    public override void AfterViewReady()
    {
        // Intentionally supress base
    }

    //Swipe left
    public override void SwipeLeft()
    {
        base.SwipeLeft();

        Session.Instance.CurrentBiome = _biomes[0];

        Finish();
    }

    //Swipe right
    public override void SwipeRight()
    {
        base.SwipeRight();

        Session.Instance.CurrentBiome = _biomes[1];

        Finish();
    }

    private void Finish()
    {
        if (_isFinished)
        {
            return;
        }

        _isFinished = true;

        Debug.Log("finishing biome");

        RemoveChoiceListeners();

        if (_nextFloor < 0)
        {
            _nextFloor = 0;
        }

        FMODUnity.RuntimeManager.PlayOneShot(Sounds.BUTTON_CLICK, new Vector3());

        // The clear runs first and destroys the map view when it is done, skipping the hero and
        // bottom bar so they stay on screen; the deal task below is queued after it on the same
        // timeline.
        Timeline.Instance.QueueAction(new ClearTableTask(BattleApp.Instance.LayerRoot, () =>
        {
            UnityEngine.Object.Destroy(_mapView.gameObject);
        }, Sounds.BEAR_BIOME_START).SkipObjectAndChildren(BattleApp.Instance.HeroView.name).SkipObjectAndChildren(BottomBarManager.GAMEOBJECT_NAME));

        Timeline.Instance.QueueAction(new Task
        {
            Action = (task) =>
            {
                // Encounters are generated for _nextFloor before CurrentFloor is updated, and the
                // cards are added to the session deck before the encounter is closed and the task
                // reports completion.
                List<EncounterCard> encounterCards = Procedural.SetupEncountersForFloor(_nextFloor);

                Session.Instance.CurrentFloor = _nextFloor;

                Ui.ShowEncounterDeck();

                var shuffle = new AnimateDeckShufflingTask<EncounterCard>(encounterCards, Session.Instance.Encounters);

                Session.Instance.Encounters.AddCards(encounterCards);

                BattleApp.Instance.FinishCurrentEncounter();

                task.NotifyCompletion();
            }
        });
    }
}
