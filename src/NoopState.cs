/// <summary>
/// Ignores every key press; pushed to block input while a dialog or the monster's turn is up.
/// </summary>
public class NoopState : InputState
{
	public NoopState () : base() {}
}
