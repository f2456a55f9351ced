using UnityEngine.SceneManagement;

/// <summary>
/// Loads a scene. The task completes right away, so its channel is free for the tasks the new
/// scene queues.
/// </summary>
public class NavigateToSceneTask : Task
{
	string _sceneName;

	public NavigateToSceneTask(string sceneName)
	{
		_sceneName = sceneName;
	}

	public override void Play()
	{
		SceneManager.LoadScene(_sceneName);
		NotifyCompletion();
	}
}
