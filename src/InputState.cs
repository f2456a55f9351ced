using UnityEngine;

/// <summary>
/// One state of the input stack; the state on top of InputManager's stack receives key presses.
/// </summary>
public abstract class InputState
{
	public InputState() {}

	public virtual void OnKeyPress (KeyCode key)
	{
	}
}
