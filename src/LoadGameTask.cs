/// <summary>
/// Loads the saved run. The hero's effect and starting-buff lists are not saved, so Start rebuilds
/// them.
/// </summary>
public class LoadGameTask : Task
{
	public LoadGameTask() { }

	public override void Play()
	{
		Singleton<Session>.Instance.Load();
		Singleton<Session>.Instance.Hero.Start();

		NotifyCompletion();
	}
}
