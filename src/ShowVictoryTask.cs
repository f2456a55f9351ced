/// <summary>
/// The final boss is beaten: the victory beer, whose cheers button opens the victory screen.
/// </summary>
public class ShowVictoryTask : Task
{
	public ShowVictoryTask() { }

	public override void Play()
	{
		VictoryBeerView.Show();
		NotifyCompletion();
	}
}
