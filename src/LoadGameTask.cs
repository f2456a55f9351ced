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
		// A run saved mid-floor needs its encounter deck on the table; a biome choice deals it itself.
		if (!(Singleton<Session>.Instance.Encounters.Cards[0] is BiomeSelectionEvent))
			Ui.ShowEncounterDeck();

		NotifyCompletion();
	}
}
