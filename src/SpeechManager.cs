/*
 * Shows speech messages through a single dialog. The first message opens the dialog; later ones
 * wait in a list until Continue advances to them in arrival order. MessageShown fires each time a
 * message becomes current, and Completed fires when the last one is dismissed.
 */
using System.Collections.Generic;

public class SpeechManager : Singleton<SpeechManager>
{
	public delegate void OnCompletedHandler();
	public delegate void OnShowMessageHandler(SpeechMessage message);
	public event OnShowMessageHandler MessageShown;
	public event OnCompletedHandler Completed;

	private SpeechDialog _dialog;
	private SpeechMessage _currentMessage;
	private List<SpeechMessage> _messages = new List<SpeechMessage>();

	public void Show(SpeechMessage message)
	{
		// While a dialog is open, new messages are queued instead of replacing the current one.
		if (_dialog == null)
		{
			_dialog = SpeechDialog.Show(message);
			Ui.MoveToModal(_dialog.gameObject);
			_dialog.UpdateText(message);
			_currentMessage = message;

			if (MessageShown != null)
			{
				MessageShown(message);
			}
		}
		else
		{
			_messages.Add(message);
		}
	}

	public void DisableContinue(bool shouldDisable)
	{
		// Requires an open dialog: _dialog is null before the first Show and after the last
		// message is dismissed.
		_dialog.IsContinueDisabled = shouldDisable;
	}

	public int MessagesRemaining()
	{
		return _messages.Count;
	}

	public void Continue(bool shouldForceContinue = false)
	{
		// A call while text is still appearing only completes the text; the next call advances or
		// dismisses.
		if (_dialog != null && !_dialog.IsFinishedShowingText)
		{
			_dialog.FinishShowingText();
		}
		else
		{
			lock (_messages)
			{
				if (_currentMessage != null && (_currentMessage.ContinueOnTap || shouldForceContinue))
				{
					if (_messages.Count == 0 && _dialog != null)
					{
						_dialog.Dismiss();
						_dialog = null;

						if (Completed != null)
						{
							Completed();
						}
					}
					else if (_messages.Count > 0)
					{
						_currentMessage = _messages[0];
						_messages.Remove(_currentMessage);
						_dialog.UpdateText(_currentMessage);

						if (MessageShown != null)
						{
							MessageShown(_currentMessage);
						}
					}
				}
			}
		}
	}
}
