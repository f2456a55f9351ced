/*
 * Inserts a score into the persisted local list, orders it as the reverse of Score's sort order,
 * trims it to ten entries and saves.
 */
using UnityEngine;

public class LocalScoreManager : Singleton<LocalScoreManager>
{
    private static readonly int MAX_NUM_SCORES = 10;
    public void ReportScore(Score score)
    {
        Singleton<PersistentData>.Instance.LocalScores.Add(score);
        Singleton<PersistentData>.Instance.LocalScores.Sort();
        Singleton<PersistentData>.Instance.LocalScores.Reverse();
        if (Singleton<PersistentData>.Instance.LocalScores.Count > MAX_NUM_SCORES)
        {
            // Only the eleventh-ranked entry is dropped per report.
            Singleton<PersistentData>.Instance.LocalScores.RemoveAt(MAX_NUM_SCORES);
        }
        Singleton<PersistentData>.Instance.Save();
    }
}
