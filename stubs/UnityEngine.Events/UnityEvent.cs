// Stand-in for Unity's UnityEngine.Events: UnityAction delegates and UnityEvents that keep their
// listeners and call them on Invoke (the host's input layer invokes them; the game only adds).
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		readonly List<UnityAction> _listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { _listeners.Add(call); }
		public void RemoveAllListeners() { _listeners.Clear(); }

		// Calls a snapshot, so listeners may add or remove listeners meanwhile.
		public void Invoke()
		{
			foreach (var call in _listeners.ToArray())
				call();
		}
	}

	public abstract class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> _listeners = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) { _listeners.Add(call); }
		public void RemoveAllListeners() { _listeners.Clear(); }

		public void Invoke(T0 arg0)
		{
			foreach (var call in _listeners.ToArray())
				call(arg0);
		}
	}
}
