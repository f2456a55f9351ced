/*
 * Connects game code to tutorial modules. Modules register once by Id, and game code calls the
 * Notify methods. Each Notify method raises its event only while IsTutorialEnabled is true and
 * there is a subscriber. Modules report completion through NotifyModuleCompleted, which records
 * the id in persistent data and turns the tutorial off once no registered module is incomplete.
 * String state variables, keyed by module class name, let one module wait for another.
 */
using System.Collections.Generic;
using System.Linq;

public class TutorialManager : Singleton<TutorialManager>
{
	public delegate void OnBattleStarted();
	public delegate void OnBattleFinished();
	public delegate void OnTutorialModuleCompleted(string id);
	public delegate void OnBiomeSelectionStarted();
	public delegate void OnCompassSelectionMade();
	public delegate void OnEncounterStarting(EncounterCard encounter);
	public delegate void OnEncounterSkipped(EncounterCard encounter);
	public delegate void OnEncounterPlayed(EncounterCard encounter);
	public delegate void OnCardDrawn(AbilityData card);
	public delegate void OnAbilityPlayed(AbilityData data);
	public delegate void OnAbilitySkipped(AbilityData data);
	public delegate void OnAttackAnimationCompleted();

	public event OnBattleStarted BattleStarted;
	public event OnBattleFinished BattleFinished;
	public event OnTutorialModuleCompleted TutorialModuleCompleted;
	public event OnBiomeSelectionStarted BiomeSelectionStarted;
	public event OnCompassSelectionMade CompassSelectionMade;
	public event OnEncounterStarting EncounterStarting;
	public event OnEncounterSkipped EncounterSkipped;
	public event OnEncounterPlayed EncounterPlayed;
  	public event OnCardDrawn AbilityCardDrawn;
	public event OnAbilityPlayed AbilityPlayed;
	public event OnAbilitySkipped AbilitySkipped;
	public event OnAttackAnimationCompleted AttackAnimationCompleted;

	public bool IsTutorialEnabled;

	private Dictionary<string, string> _stateVariables = new Dictionary<string, string>();
	private Dictionary<string, TutorialModule> _modules = new Dictionary<string, TutorialModule>();

	public void RegisterModule(TutorialModule module)
	{
		// Duplicate ids are ignored, so Init and its listener setup run only once per module type
		// until Reset.
		if (_modules.Keys.Contains(module.Id))
		{
			return;
		}

		_modules.Add(module.Id, module);
		module.Init();
	}

	public void Reset()
	{
		// Clearing _modules lets the same module types register and run Init again.
		_modules.Clear();
		_stateVariables.Clear();
	}

	public int TutorialsRemaining()
	{
		int count = 0;

		foreach (string key in _modules.Keys)
		{
			// Counts registered modules not yet completed; with none registered the result is 0.
			if (!_modules[key].IsCompleted)
			{
				count++;
			}
		}

		return count;
	}

	public void UpdateStateVariable(string key, string value)
	{
		// Dictionary.Add throws ArgumentException if the key is already present, so each key can
		// be set only once until Reset.
		_stateVariables.Add(key, value);
	}

	public string GetStateVariable(string key)
	{
		try
		{
			// A missing key throws KeyNotFoundException, which is caught so the caller gets null.
			return _stateVariables[key];
		}
		catch (System.Exception)
		{
			return null;
		}
	}

	public bool IsCompleted(string id)
	{
		try
		{
			// An unregistered id yields false rather than an exception.
			return _modules[id].IsCompleted;
		}
		catch (System.Exception)
		{
			return false;
		}
	}

	public void NotifyModuleCompleted(TutorialModule module)
	{
		// The id is stored and saved only the first time, so repeated completions write nothing
		// new.
		if (!Singleton<PersistentData>.Instance.CompletedTutorials.Contains(module.Id))
		{
			Singleton<PersistentData>.Instance.CompletedTutorials.Add(module.Id);
			Singleton<PersistentData>.Instance.Save();
		}

		if (TutorialModuleCompleted != null && IsTutorialEnabled)
		{
			TutorialModuleCompleted(module.Id);
		}

		// Checked after the event, so listeners still receive the last module's completion before
		// the flag is cleared.
		if (TutorialsRemaining() == 0)
		{
			IsTutorialEnabled = false;
		}
	}

	public void NotifyBattleStarted()
	{
		// Every Notify method follows this pattern: no event is raised while the tutorial is
		// disabled, so module handlers go quiet after the last completion.
		if (BattleStarted != null && IsTutorialEnabled)
		{
			BattleStarted();
		}
	}

	public void NotifyBattleCompleted()
	{
		if (BattleFinished != null && IsTutorialEnabled)
		{
			BattleFinished();
		}
	}

	public void NotifyBiomeSelectionStarted()
	{
		if (BiomeSelectionStarted != null && IsTutorialEnabled)
		{
			BiomeSelectionStarted();
		}
	}

	public void NotifyCompassSelectionMade()
	{
		if (CompassSelectionMade != null && IsTutorialEnabled)
		{
			CompassSelectionMade();
		}
	}

	public void NotifyEncounterStarting(EncounterCard encounter)
	{
		if (EncounterStarting != null && IsTutorialEnabled)
		{
			EncounterStarting(encounter);
		}
	}

	public void NotifyEncounterSkipped(EncounterCard encounter)
	{
		if (EncounterSkipped != null && IsTutorialEnabled)
		{
			EncounterSkipped(encounter);
		}
	}

	public void NotifyEncounterPlayed(EncounterCard encounter)
	{
		if (EncounterPlayed != null && IsTutorialEnabled)
		{
			EncounterPlayed(encounter);
		}
	}

	public void NotifyAbilityCardDrawn(AbilityData card)
	{
		if (AbilityCardDrawn != null && IsTutorialEnabled)
		{
			AbilityCardDrawn(card);
		}
	}

	public void NotifyAbilityPlayed(AbilityData card)
	{
		if (AbilityPlayed != null && IsTutorialEnabled)
		{
			AbilityPlayed(card);
		}
	}

	public void NotifyAbilitySkipped(AbilityData card)
	{
		if (AbilitySkipped != null && IsTutorialEnabled)
		{
			AbilitySkipped(card);
		}
	}

	public void NotifyAttackAnimationCompleted()
	{
		if (AttackAnimationCompleted != null && IsTutorialEnabled)
		{
			AttackAnimationCompleted();
		}
	}
}
