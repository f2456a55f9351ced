using System;

/// <summary>
/// Starts a new run for the chosen class: a fresh hero, the six biomes in random order (two are
/// offered per floor), every side quest, the tutorial until it has been finished once, and a
/// biome choice as the first encounter. A class with a difficulty unlocked is offered demon mode
/// right after it.
/// </summary>
public class SetupNewGameTask : Task
{
	public SetupNewGameTask() { }

	public override void Play()
	{
		Session session = Singleton<Session>.Instance;

		session.Reset();
		session.Hero = HeroFactory.CreateHero(session.CurrentClass);

		foreach (BiomeType biomeType in Enum.GetValues(typeof(BiomeType)))
		{
			session.PotentialBiomes.Add(GameData.Instance.BiomeMap[biomeType]);
		}
		session.PotentialBiomes.Shuffle();

		session.PotentialSideQuests.AddRange(DecisionLookup.AllDecisionQuestNames);

		session.IsTutorialEnabled = !Singleton<PersistentData>.Instance.IsTutorialFinished;

		session.Encounters.AddCard(new BiomeSelectionEvent(0));

		if (GameData.Instance.DifficultyAvailableToCurrentClass(session.CurrentClass) >= 0)
		{
			session.Encounters.AddCard(new DecisionEncounter("DemonMode"));
		}

		NotifyCompletion();
	}
}
