// Stand-in for the Spine runtime (Spine, Spine.Unity): a skeleton that never animates, so its
// AnimationState keeps the game's event listeners but fires no events. Event.data is a public
// field here (spine-csharp has it internal, seen by the game only because Unity compiles both
// into one assembly).
using System;
using UnityEngine;

namespace Spine
{
	public class EventData
	{
		public string Name { get; }
	}

	public class Event
	{
		public EventData data;
	}

	public class TrackEntry
	{
	}

	public class AnimationState
	{
		public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

		TrackEntryEventDelegate _event;
		public event TrackEntryEventDelegate Event
		{
			add
			{
				Debug.Log("Spine stand-in: an event listener was added; no animation plays here, so it is never called");
				_event += value;
			}
			remove { _event -= value; }
		}
	}
}

namespace Spine.Unity
{
	using UnityEngine.UI;

	public class SkeletonGraphic : Graphic
	{
		public Spine.AnimationState AnimationState { get; } = new Spine.AnimationState();
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SpineEvent : Attribute
	{
	}
}
