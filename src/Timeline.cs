/*
 * Runs tasks one at a time per named channel, while different channels play side by side.
 * QueueAction appends a task to its channel's queue and plays it at once only when that queue was
 * empty; ActionCompleted removes the finished head and plays the next one. The head of each queue
 * is the task that is playing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Timeline
{
	static Timeline _instance;
	public float AnimationMultiplier = 1f;
	/// <summary>
	/// Each queue is first-in first-out, and its head is the task that is playing.
	/// </summary>
	Dictionary<string, Queue<Task>> _channelToActionMap = new Dictionary<string, Queue<Task>>();
	object mapLock = new object();

	public Timeline()
	{
	}

	public static Timeline Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new Timeline();
			}
			return _instance;
		}
	}


	public bool DoesPoolContainEventWithName(string name, string channel = "main")
	{
		var pool = _channelToActionMap[channel];
		return false;
	}

	public void ClearQueue()
	{
		// A playing task is unhooked, so its later completion starts nothing.
		foreach (var queue in _channelToActionMap.Values)
		{
			if (queue.Count > 0)
			{
				queue.Peek().Completed -= ActionCompleted;
			}
		}
		_channelToActionMap.Clear();
	}

	public void QueueAction(Task animation)
	{
		if (animation.Channel == null)
		{
			// Tasks with no channel share the "main" queue.
			animation.Channel = "main";
		}
		var channel = animation.Channel;
		lock (mapLock)
		{
			if (!_channelToActionMap.ContainsKey(channel))
			{
				_channelToActionMap[channel] = new Queue<Task>();
			}
			{
				try
				{
					// Peek throws InvalidOperationException on an empty queue. The catch branch
					// therefore handles an idle channel: the task becomes the head, is hooked to
					// completion and starts playing.
					var peek = _channelToActionMap[channel].Peek();
					_channelToActionMap[channel].Enqueue(animation);
				}
				catch (InvalidOperationException e)
				{
					_channelToActionMap[channel].Enqueue(animation);
					animation.Completed += ActionCompleted;
					animation.Play();
				}
			}
		}
	}

	void ActionCompleted(Task animation)
	{
		lock (mapLock)
		{
			animation.Completed -= ActionCompleted;
			try
			{
				// This removes the finished head. If the queue is then empty, Peek throws and the
				// channel stays idle until the next QueueAction.
				var dequeued = _channelToActionMap[animation.Channel].Dequeue();
				var peek = _channelToActionMap[animation.Channel].Peek();
				peek.Completed += ActionCompleted;
				peek.Play();
			}
			catch (InvalidOperationException e)
			{
				return;
			}
		}
	}
}
