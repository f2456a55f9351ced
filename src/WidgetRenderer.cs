/// <summary>
/// Draws a widget's state onto its view. Renderers are plain classes made with new, so Destroy is
/// forwarded here for the renderers that remove child objects.
/// </summary>
public abstract class WidgetRenderer<TState, TView>
{
    public abstract void Bind(TState state, TView view);

    protected static void Destroy(UnityEngine.Object obj)
    {
        UnityEngine.Object.Destroy(obj);
    }
}
