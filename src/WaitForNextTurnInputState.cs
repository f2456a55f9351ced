/*
 * Input state in which pressing D tells the next-turn manager to continue; every other key is
 * ignored.
 */
using UnityEngine;

public class WaitForNextTurnInputState : InputState {

	public WaitForNextTurnInputState () : base() {}

	public override void OnKeyPress (KeyCode key)
	{
		if (key == KeyCode.D)
		{
			Singleton<NextTurnManager>.Instance.Continue();
		}
	}
}
