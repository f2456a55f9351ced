using System.Collections.Generic;

/// <summary>
/// The stack of input states. State is the top one; an empty stack answers with a state that
/// ignores every key press.
/// </summary>
public class InputManager : Singleton<InputManager>
{
	private static readonly InputState NO_INPUT = new NoopState();
	private Stack<InputState> _states = new Stack<InputState>();

	public InputState State
	{
		get
		{
			return _states.Count > 0 ? _states.Peek() : NO_INPUT;
		}
	}

	/// <summary>
	/// Replaces the whole stack with the given state.
	/// </summary>
	public void SetState(InputState state)
	{
		_states.Clear();
		_states.Push(state);
	}

	public void PushState(InputState state)
	{
		_states.Push(state);
	}

	public void PopState()
	{
		_states.Pop();
	}
}
