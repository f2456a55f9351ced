/*
 * Input state whose key handler does nothing, so every key press is ignored.
 */
using UnityEngine;

public class PlayerTurnState : InputState
{
	bool _isDebugEnabled;

	public PlayerTurnState() : base() {}

	public override void OnKeyPress (KeyCode key)
	{
	}
}
