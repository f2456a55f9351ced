/*
 * Holds the state of one run as a serializable singleton: hero, floor, biome, encounter deck, run
 * statistics, gold and difficulty settings. Reset clears it for a new run. Save writes the whole
 * object with BinaryFormatter to a file under the persistent data path, and Load swaps the
 * singleton for the deserialized copy. Fields marked NonSerialized are not stored, so Load builds
 * a new random generator itself.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using System.IO;

[Serializable]
public class Session : Singleton<Session> {
    public HeroClass CurrentClass = HeroClass.mage;
    public Hero Hero;
    public int CurrentFloor;
    public Biome CurrentBiome;

    public Deck<EncounterCard> Encounters = new Deck<EncounterCard>();

    public List<Biome> PotentialBiomes = new List<Biome>();
    public List<string> PotentialSideQuests = new List<string>();

    [NonSerialized] public System.Random Rng = new System.Random();

    // start stats
    public int MonstersDefeated = 0;
    public int BossesDefeated = 0;
    public int FinalBossDefeated = 0;
    public Stat Xp;
    public int Gold = 0;
    public int TemplesUsed = 0;

    // end

    // start difficulty
    public bool IsHardMode = false;
    public int DifficultyLevel;
    // end 

    // start tutorial
    public bool IsTutorialEnabled = false;
    // end

    [NonSerialized] public Recap CurrentRecap;

    private string FilePath {
        get { return Application.persistentDataPath + "/session.sav"; }
    }

    public void Reset() {
        Hero = null;
        CurrentFloor = 0;
        CurrentBiome = null;
        Encounters = new Deck<EncounterCard>();
        PotentialBiomes.Clear();
        PotentialSideQuests.Clear();
        MonstersDefeated = 0;
        BossesDefeated = 0;
        FinalBossDefeated = 0;
        // XP restarts from XpForLevel(1), which is 2, and its current value is then set to 0.
        Xp = new Stat(Stats.XpForLevel(1));
        Xp.Set(0);
        Gold = 0;
        TemplesUsed = 0;
        IsHardMode = false;
        // -1 means no difficulty level, and Stats.GemsEarned applies no multiplier for it.
        DifficultyLevel = -1;
        IsTutorialEnabled = false;
    }

    public void Save() {
        var formatter = new BinaryFormatter();
        var file = File.Open(FilePath, FileMode.OpenOrCreate);
        formatter.Serialize(file, this);
        file.Close();
    }

    public void Load() {
        if (File.Exists(FilePath)) {
            var formatter = new BinaryFormatter();
            var file = File.Open(FilePath, FileMode.Open);
            try {
                // The singleton field is replaced by the loaded object rather than this object
                // being filled in. A reference to the old Session taken before Load is no longer
                // Session.Instance.
                Session._instance = (Session) formatter.Deserialize(file);
                Session._instance.Rng = new System.Random();
            } catch (Exception e) {
                throw e;
            } finally {
                file.Close();
            }

            // Logs the id of each decision encounter in the loaded deck.
            foreach (EncounterCard card in Instance.Encounters.Cards) {
                if (card is DecisionEncounter) {

                    Debug.Log("loaded event: " + ((DecisionEncounter)card).Id);
                }
            }

        }
    }

    /// <summary>
    /// True whenever a save file exists; its contents are not checked.
    /// </summary>
    public bool IsSaved {
        get {
            return File.Exists(FilePath);
        }
    }

    public void Erase() {
        if (File.Exists(FilePath)) {
            File.Delete(FilePath);
        }
    }
}
