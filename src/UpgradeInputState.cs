/*
 * Input state whose key handler does nothing, so every key press is ignored.
 */
using UnityEngine;

public class UpgradeInputState : InputState
{
	public UpgradeInputState () : base() {}

	public override void OnKeyPress (KeyCode key)
	{
	}
}
