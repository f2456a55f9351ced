/*
 * Gives each tutorial step a completion flag and a class-name Id. Init subscribes listeners, and
 * once _isCompleted is set, the next speech Completed event runs ClearListeners through
 * OnDialogFinished.
 */
using UnityEngine;

public abstract class TutorialModule
{
  protected bool _isCompleted;

  public bool IsCompleted
  {
    get
    {
      return _isCompleted;
    }
  }

  public string Id
  {
    get
    {
      return GetType().Name;
    }
  }

	public virtual void Init()
	{
	  SetupListeners();
	}

  protected virtual void SetupListeners()
  {
    Singleton<SpeechManager>.Instance.Completed += OnDialogFinished;
  }

  protected virtual void ClearListeners()
  {
    Singleton<SpeechManager>.Instance.Completed -= OnDialogFinished;
  }

  protected void OnDialogFinished()
  {
    // Dialogs that finish before the module completes leave its listeners attached.
    if (!_isCompleted)
    {
      return;
    }

    ClearListeners();
  }
}
