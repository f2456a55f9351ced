/*
 * Stores the player's saved state (settings, scores, unlocked cards, per-class difficulty, tips
 * seen and gems) and writes the whole singleton to one binary file. Load returns at once if data
 * is already ready. Otherwise it deserializes the file through a binder that accepts only listed
 * types, or creates defaults and saves them. It then rebuilds the non-serialized difficulty map,
 * ensures LocalScores exists, marks the data ready and raises DataReady.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;

[System.Serializable]
public class PersistentData : Singleton<PersistentData> {

    public delegate void OnGemsUpdated();
    /// <summary>
    /// The event's backing field is excluded from serialization, so subscribers are never written
    /// to the save file.
    /// </summary>
    [field: NonSerialized]
    public event OnGemsUpdated GemsUpdated;

	public delegate void OnPersistentDataReadyHandler();
	[field: NonSerialized]
	public event OnPersistentDataReadyHandler DataReady;

	public List<Score> LocalScores = new List<Score>();
	public List<string> CompletedTutorials = new List<string>();

	public List<string> UnlockedCards = new List<string> ();

	public bool IsMusicEnabled = false;
	public bool IsSoundEnabled = false;
	public bool IsAmbientEnabled = false;
	public bool IsTutorialFinished = false;
	public bool IsDataReady = false;
	public bool HasDemonUpdate = false;
	/// <summary>
	/// SyncDifficultyLevelWithAchievements treats a value below 0 as locked and raises it to 0 when
	/// the matching win achievement is present.
	/// </summary>
	public int WarriorDifficulty = -1;
    public int MageDifficulty = -1;
    public int RogueDifficulty = -1;
    public int PriestDifficulty = -1;
    public int NecromancerDifficulty;
	public bool HasSeenDemonModeTutorial = false;
    public Dictionary<HeroClass, int> HighestDifficultyLevelFlourishSeen;
    /// <summary>
    /// Not saved. Load and the difficulty methods rebuild it from the five int fields, keyed by
    /// each HeroClass name and holding copies of their values, so it must be rebuilt after any
    /// change to them.
    /// </summary>
    [NonSerialized]
    public Dictionary<string, int> HeroIdToDifficultyMap;

    public bool HasShownGemsTip;
    public bool HasSeenBottleCapsTip;
    public bool HasSeenDemonPendantTip;

	public int NumberOfSocialAuthAttempts = 0;

    public int Gems;

    private sealed class SaveDataBinder : SerializationBinder
    {
        /// <summary>
        /// Resolves the recorded type by name and rejects it unless IsAllowed passes. An
        /// unresolvable name also throws, so a save containing any other type fails to load.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAllowed(type))
            {
                throw new SerializationException("Unexpected type in save file: " + typeName);
            }
            return type;
        }

        /// <summary>
        /// Arrays are checked by element type and generics by every type argument. For example,
        /// List&lt;string&gt; passes because List is in System.Collections.Generic of the core
        /// library and string is allowed; int[] passes through its primitive element.
        /// </summary>
        private static bool IsAllowed(Type type)
        {
            if (type.IsArray)
            {
                return IsAllowed(type.GetElementType());
            }
            bool allowed = type.IsPrimitive || type == typeof(string)
                || type.Assembly == typeof(PersistentData).Assembly
                || (type.Assembly == typeof(object).Assembly && type.Namespace == "System.Collections.Generic");
            if (!allowed)
            {
                return false;
            }
            if (type.IsGenericType)
            {
                foreach (Type argument in type.GetGenericArguments())
                {
                    if (!IsAllowed(argument))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Adds without bounds, so a negative argument spends gems. Listeners are told after the total
    /// changes, and nothing is saved here.
    /// </summary>
    public void UpdateGems(int addGems)
    {
        this.Gems += addGems;
        if (this.GemsUpdated != null)
        {
            this.GemsUpdated();
        }
    }

	private string FilePath
	{
		get
		{
			return Application.persistentDataPath + "/persistentData.sav";
		}
	}

	public void Save()
	{
		BinaryFormatter formatter = new BinaryFormatter();
		FileStream saveFile = File.Open(FilePath, FileMode.OpenOrCreate);
		formatter.Serialize(saveFile, this);
		saveFile.Close();
	}

	public void Load()
	{
		// A second Load only re-raises DataReady, so late subscribers still get the signal.
		if(IsDataReady)
		{
			if(DataReady != null) DataReady();
			return;
		}

		if(File.Exists(FilePath))
		{
			BinaryFormatter formatter = new BinaryFormatter();
			formatter.Binder = new SaveDataBinder();
			FileStream saveFile = File.Open(FilePath, FileMode.Open);
			try
			{
				// Replaces the singleton instance with the loaded object. The finally block closes
				// the file even if the binder rejects a type, and that exception still propagates.
				_instance = (PersistentData)formatter.Deserialize(saveFile);
			}
			finally
			{
				saveFile.Close();
			}
		}
        
		else
		{
			Debug.LogError("Save doesn't exist; creating default save file");
			// The defaults turn all three audio settings on and leave the tutorial unfinished
			// before the first save writes them.
			SetupAsDefault();
			Save();
		}

        Singleton<PersistentData>._instance.BuildHeroIdToDifficultyMap();

        // A save without scores can deserialize LocalScores as null, so it is replaced with an
        // empty list.
        if (Singleton<PersistentData>._instance.LocalScores == null) {
            Singleton<PersistentData>._instance.LocalScores = new List<Score>();
        }
		Singleton<PersistentData> ._instance .IsDataReady = true;
		if(DataReady != null) DataReady();
	}
			
	private void SetupAsDefault()
	{
		IsMusicEnabled = true; 
		IsSoundEnabled = true; 
		IsAmbientEnabled = true; 
		IsTutorialFinished = false; 
	}

	public void Erase()
	{
		// Deletes only the file; fields in memory keep their values until they are replaced.
		if(File.Exists(FilePath))
		{
			File.Delete(FilePath);
		}
	}

	public bool IsAbilityUnlocked(AbilityData data)
	{
		return UnlockedCards.Contains (data.Identifier);
	}

    public void CreateDemonModeDataFirstTime()
    {
		Debug.Log ("creating demon mode data");
        this.HasDemonUpdate = true;
        this.WarriorDifficulty = -1;
        this.PriestDifficulty = -1;
        this.MageDifficulty = -1;
        this.RogueDifficulty = -1;
        this.NecromancerDifficulty = -1;
		this.BuildHeroIdToDifficultyMap ();
        Debug.Log("preparing to populate dictionary");
        this.HighestDifficultyLevelFlourishSeen = new Dictionary<HeroClass, int>();
        Debug.Log("dictionary created");
		this.HighestDifficultyLevelFlourishSeen.Add(HeroClass.warrior, -1);
		this.HighestDifficultyLevelFlourishSeen.Add(HeroClass.mage, -1);
		this.HighestDifficultyLevelFlourishSeen.Add(HeroClass.priest, -1);
		this.HighestDifficultyLevelFlourishSeen.Add(HeroClass.rogue, -1);
		this.HighestDifficultyLevelFlourishSeen.Add(HeroClass.necromancer, -1);

        Debug.Log("Demon mode data was created.  Highest flourish is null? ");
        Debug.Log(HighestDifficultyLevelFlourishSeen == null);
    }

    public void BuildHeroIdToDifficultyMap()
    {
        this.HeroIdToDifficultyMap = new Dictionary<string, int>();
        this.HeroIdToDifficultyMap.Add(HeroClass.warrior.ToString(), this.WarriorDifficulty);
        this.HeroIdToDifficultyMap.Add(HeroClass.mage.ToString(), this.MageDifficulty);
        this.HeroIdToDifficultyMap.Add(HeroClass.rogue.ToString(), this.RogueDifficulty);
        this.HeroIdToDifficultyMap.Add(HeroClass.priest.ToString(), this.PriestDifficulty);
        this.HeroIdToDifficultyMap.Add(HeroClass.necromancer.ToString(), this.NecromancerDifficulty);
    }

    /// <summary>
    /// For each achievement whose id equals the active config's id for a class win, raises that
    /// class's difficulty from below 0 to 0 and leaves higher levels untouched. The map is rebuilt
    /// and the file saved once per achievement in the array, so an empty array saves nothing.
    /// </summary>
    public void SyncDifficultyLevelWithAchievements(IAchievement[] achievements)
    {
        foreach (IAchievement achievement in achievements)
        {
            if (achievement.id.Equals(Singleton<SocialManager>.Instance.CurrentConfig.GetAchievementId(Config.ACHIEVEMENT_WIN_WARRIOR)) &&  this.WarriorDifficulty < 0)
            {
                this.WarriorDifficulty = 0;
				Debug.Log ("unlocking warrior");
            }

			if (achievement.id.Equals(Singleton<SocialManager>.Instance.CurrentConfig.GetAchievementId(Config.ACHIEVEMENT_WIN_ROGUE)) &&  this.RogueDifficulty < 0)
			{
				this.RogueDifficulty = 0;
				Debug.Log ("unlocking rogue");
			}

			if (achievement.id.Equals(Singleton<SocialManager>.Instance.CurrentConfig.GetAchievementId(Config.ACHIEVEMENT_WIN_PRIEST)) &&  this.PriestDifficulty < 0)
			{
				this.PriestDifficulty = 0;
				Debug.Log ("unlocking priest");
			}

			if (achievement.id.Equals(Singleton<SocialManager>.Instance.CurrentConfig.GetAchievementId(Config.ACHIEVEMENT_WIN_MAGE)) &&  this.MageDifficulty < 0)
			{
				this.MageDifficulty = 0;
				Debug.Log ("unlocking mage");
			}

			if (achievement.id.Equals(Singleton<SocialManager>.Instance.CurrentConfig.GetAchievementId(Config.ACHIEVEMENT_WIN_NECROMANCER)) &&  this.NecromancerDifficulty < 0)
			{
				this.NecromancerDifficulty = 0;
				Debug.Log ("unlocking necromancer");
			}

            this.BuildHeroIdToDifficultyMap();
            this.Save();
        }
    }
}
