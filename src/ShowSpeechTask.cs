/*
 * The task gathers its messages up front, from the constructor and from chained AddMessage calls,
 * and hands all of them to SpeechManager at once when played.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows one or more speech messages through SpeechManager and completes when the last one is
/// dismissed.
/// </summary>
public class ShowSpeechTask : Task
{
	/// <summary>
	/// Messages go to SpeechManager in the order they were added.
	/// </summary>
	List<SpeechMessage> _messages = new List<SpeechMessage>();

	public ShowSpeechTask(SpeechMessage message)
	{
		_messages.Add(message);
	}

	public ShowSpeechTask(string title, string info, GameObject featuredObject, GameObject highlightedObject, string highlightPrefab)
		: this(new SpeechMessage(title, info, featuredObject, highlightedObject).SetHighlightPrefab(highlightPrefab))
	{
	}

	/// <summary>
	/// Only this form passes continueOnTap; the constructors leave it to SpeechMessage.
	/// </summary>
	public ShowSpeechTask AddMessage(string title, string info, GameObject featuredObject, GameObject highlightedObject, bool continueOnTap, string highlightPrefab)
	{
		_messages.Add(new SpeechMessage(title, info, featuredObject, highlightedObject, continueOnTap).SetHighlightPrefab(highlightPrefab));
		return this;
	}

	public override void Play()
	{
		// The task subscribes before showing, so a Completed raised during Show still reaches it.
		Singleton<SpeechManager>.Instance.Completed += SpeechManager_Completed;

		foreach (SpeechMessage message in _messages)
		{
			Singleton<SpeechManager>.Instance.Show(message);
		}
	}

	void SpeechManager_Completed()
	{
		// Unsubscribing first keeps a later Completed from finishing this task a second time.
		Singleton<SpeechManager>.Instance.Completed -= SpeechManager_Completed;
		NotifyCompletion();
	}
}
