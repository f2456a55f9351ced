/*
 * A leaderboard score entry implementing Unity's IScore, with plain properties over private fields
 * plus a hero class. ReportScore submits nothing and reports false to any non-null callback.
 * CompareTo orders scores by value, ascending.
 */
using System;
using UnityEngine.SocialPlatforms;

[Serializable]
public class Score : IScore, IComparable
{
    string _leaderboardId;
    long _value;
    DateTime _date;
    string _formattedValue;
    string _userId;
    int _rank;
    HeroClass _heroClass;

    /// <summary>
    /// Only the user and value are set here; leaderboard, date, formatted value, rank and hero
    /// class keep their defaults until assigned.
    /// </summary>
    public Score(string userId, long score)
    {
        _userId = userId;
        _value = score;
    }

    public string leaderboardID
    {
        get { return _leaderboardId; }
        set { _leaderboardId = value; }
    }
    public long value
    {
        get { return _value; }
        set { _value = value; }
    }
    public DateTime date
    {
        get { return _date; }
        set { _date = value; }
    }
    public string formattedValue
    {
        get { return _formattedValue; }
        set { _formattedValue = value; }
    }
    public string userID
    {
        get { return _userId; }
        set { _userId = value; }
    }
    public int rank
    {
        get { return _rank; }
        set { _rank = value; }
    }
    public HeroClass HeroClass
    {
        get { return _heroClass; }
        set { _heroClass = value; }
    }

    public void ReportScore(Action<bool> callback)
    {
        if (callback != null)
        {
            callback(false);
        }
    }

    public int CompareTo(object obj)
    {
        var score = obj as Score;
        // For values 10 and 20 the lower one returns -1 and the higher 1; equal values return 0.
        if (score.value == value) return 0;
        if (value < score.value) return -1;
        return 1;
    }
}
