using System;

/// <summary>
/// One step on the Timeline. Play runs Action unless a subclass overrides it; the task must call
/// NotifyCompletion once its work is done, or its channel stays blocked.
/// </summary>
public class Task
{
	public delegate void OnCompletedHandler(Task task);
	public event OnCompletedHandler Completed;

	public Action<Task> Action;
	public string Name;
	public string Channel;

	public Task()
	{
	}

	public virtual void Play()
	{
		Action(this);
	}

	public void NotifyCompletion()
	{
		if (Completed != null)
		{
			Completed(this);
		}
	}

	public Task SetChannel(string channel)
	{
		Channel = channel;
		return this;
	}

	public Task SetAction(Action<Task> action)
	{
		Action = action;
		return this;
	}
}
