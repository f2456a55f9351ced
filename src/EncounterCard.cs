/// <summary>
/// Base class for encounter cards: Begin calls SetupView and then AfterViewReady, which subscribes
/// this card's Swiped and Dragged handlers to View. Swiped dispatches to SwipeLeft or SwipeRight by
/// direction and then hides the view's title. Subclasses override these hooks. View is not
/// serialized and must be set in SetupView before the base AfterViewReady runs.
/// </summary>
[System.Serializable]
public class EncounterCard : SimpleIconCard
{
    [System.NonSerialized]
    public SimpleIconCardView View;
    public string EncounterAction;

    public EncounterCard()
    {
        UnityEngine.Debug.Log("Encounter card base");
    }

    public virtual void Begin()
    {
        this.SetupView();
        this.AfterViewReady();
    }

    public virtual void SetupView()
    {
    }

    public virtual void AfterViewReady()
    {
        // Each handler is removed before it is added, so calling this again leaves one
        // subscription per event.
        this.View.Swiped -= new SimpleIconCardView.OnSwipeHandler(this.Swiped);
        this.View.Dragged -= new SimpleIconCardView.OnDragHandler(this.Dragged);
        this.View.Swiped += new SimpleIconCardView.OnSwipeHandler(this.Swiped);
        this.View.Dragged += new SimpleIconCardView.OnDragHandler(this.Dragged);
    }

    protected void RemoveChoiceListeners()
    {
        // Does nothing when View is null, as in subclasses that never assign it.
        if (this.View != null)
        {
            this.View.Swiped -= new SimpleIconCardView.OnSwipeHandler(this.Swiped);
            this.View.Dragged -= new SimpleIconCardView.OnDragHandler(this.Dragged);
        }
    }

    protected virtual void Dragged(float directionGradient)
    {
    }

    private void Swiped(int direction)
    {
        if (direction == 1)
        {
            this.SwipeRight();
        }
        else if (direction == -1)
        {
            this.SwipeLeft();
        }
        // Runs for any direction value, including values that trigger neither swipe.
        this.View.Title.gameObject.SetActive(false);
    }

    public virtual void SwipeRight()
    {
    }

    public virtual void SwipeLeft()
    {
    }

    private void OnDestroy()
    {
        this.View.Swiped -= new SimpleIconCardView.OnSwipeHandler(this.Swiped);
        this.View.Dragged -= new SimpleIconCardView.OnDragHandler(this.Dragged);
    }

    /// <summary>
    /// Hook that BoonEncounter calls after building a view for this card; empty by default.
    /// </summary>
    public virtual void PostProcessForBoonEncounter(SimpleIconCardView view)
    {
    }
}
