/*
 * Packs a run's gems and hero class into one leaderboard integer, submits it through the current
 * social platform and records a local copy; DecodeScore unpacks such values.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class ScoreReporter
{
    public static void ReportScore()
    {
        // Layout is '1', six zero-padded gem digits, then the class number: 42 gems with class 3
        // give 10000423, the leading 1 keeping the zeros through int.Parse.
        String score = String.Empty;
        score += "1";

        int gems = Stats.GemsEarned();
        string formattedGems = string.Format("{0}", gems.ToString("D6"));
        score += formattedGems;

        score += ((int)Singleton<Session>.Instance.Hero.HeroClass).ToString();
        LogView.Instance.LogMessage("Reporting score " + score);

        Singleton<SocialManager>.Instance.CurrentSocial.ReportScore(
            int.Parse(score),
            Singleton<SocialManager>.Instance.CurrentConfig.LeaderboardId);

        // report locally too
        Score myVersion = new Score(null, gems);
        myVersion.HeroClass = Singleton<Session>.Instance.CurrentClass;
        Singleton<LocalScoreManager>.Instance.ReportScore(myVersion);
    }

    public static Score DecodeScore(IScore score)
    {
        Score decoded = new Score(score.userID, 0);

        string value = score.value.ToString();

        if (value.Length != 8)
        {
            return DefaultScoreIfEncodingIsBad(score);
        }

        // Digit 0 is the marker, digits 1 to 6 the gems, digit 7 the class, which must be 0 to 4;
        // any other shape yields the fixed default score.
        string encodedScore = value.Substring(1, 6);
        string encodedSuffix = value.Substring(7, 1);

        if (int.Parse(encodedSuffix) < 0 || int.Parse(encodedSuffix) > 4)
        {
            return DefaultScoreIfEncodingIsBad(score);
        }

        decoded.value = int.Parse(encodedScore);
        decoded.HeroClass = (HeroClass)int.Parse(encodedSuffix);

        return decoded;
    }

    private static Score DefaultScoreIfEncodingIsBad(IScore score)
    {
        return new Score(score.userID, 123) { HeroClass = HeroClass.warrior, rank = 0 };
    }
}
