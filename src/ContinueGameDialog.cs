/*
 * Offers a choice between resuming the saved game and starting a new one; each choice destroys the
 * dialog and plays a click.
 */
using FMODUnity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// ReSharper disable once CheckNamespace
public class ContinueGameDialog : MonoBehaviour
{
	public Shade Shade;
	public Button StartNewButton;
	public Button ContinueButton;
	
	void Start ()
	{
		StartNewButton.onClick.AddListener (() => {
			StartNew ();
		});
		ContinueButton.onClick.AddListener (() => {
			Continue ();
		});
	}

	void StartNew ()
	{
		// Wrapping the work in a Task makes it run in timeline order. NotifyCompletion then lets
		// later queued actions go ahead.
		var task = new Task();
		task.Action = (t) =>
		{
			RuntimeManager.PlayOneShot(Sounds.BUTTON_CLICK);
			Destroy(gameObject);
			ChooseHeroDialog.Show();

            t.NotifyCompletion();
		};
		Timeline.Instance.QueueAction(task);
	}

	void Continue ()
	{
		RuntimeManager.PlayOneShot(Sounds.BUTTON_CLICK);
		Destroy (gameObject);
		// Continue skips hero selection and goes straight to the game scene.
		Timeline.Instance.QueueAction (new NavigateToSceneTask (Scenes.GAME_SCENE));
	}

	public static ContinueGameDialog Show ()
	{
		var dialog = Prefab<ContinueGameDialog>.CreatePrefab(Sprites.PREFAB_UI_PATH);
		
		Ui.MoveToModal (dialog.gameObject);
		
		return dialog;
	}
}
