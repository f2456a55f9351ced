using UnityEngine;

/// <summary>
/// Base of the state-driven views. Start creates the controller and renderer and binds the default
/// state; every SetState stores the new state and calls OnStateChanged, which re-binds the view.
/// </summary>
public abstract class Widget<TState, TController, TRenderer, TProps> : MonoBehaviour
    where TController : new()
    where TRenderer : new()
{
    protected TState _state;
    protected TController _controller;
    protected TRenderer _renderer;
    protected TProps _props;

    /// <summary>
    /// Set right after the prefab is created, before Start, so DefaultState can read the props.
    /// </summary>
    public TProps Props
    {
        set { _props = value; }
    }

    protected virtual void Start()
    {
        _controller = new TController();
        _renderer = new TRenderer();
        SetState(DefaultState);
    }

    protected abstract TState DefaultState { get; }

    protected abstract void OnStateChanged();

    /// <summary>
    /// Re-entrant: OnStateChanged may call SetState again, and the inner state then wins.
    /// </summary>
    protected void SetState(TState newState)
    {
        _state = newState;
        OnStateChanged();
    }
}
