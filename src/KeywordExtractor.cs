using System.Collections.Generic;
using System.Text.RegularExpressions;

/// <summary>
/// Finds the game's keywords in a text and returns their explanations. A word is a keyword when the
/// strings table holds "KEYWORD_" plus the word in upper case (e.g. KEYWORD_FROZEN).
/// </summary>
public static class KeywordExtractor
{
    private static readonly string KEY_PREFIX = "KEYWORD_";

    public static string KeywordExplanationForAbility(AbilityData data)
    {
        return KeywordExplanationForString(data.Description);
    }

    /// <summary>
    /// Each explanation once, in the order its keyword first appears; empty when there are none.
    /// </summary>
    public static string KeywordExplanationForString(string text)
    {
        var explanations = new List<string>();
        foreach (string word in Regex.Split(text ?? string.Empty, "[^A-Za-z]+"))
        {
            var explanation = word.Length > 0 ? Strings.StringById(KEY_PREFIX + word.ToUpper()) : null;
            if (explanation != null && !explanations.Contains(explanation))
            {
                explanations.Add(explanation);
            }
        }
        return string.Join(" ", explanations);
    }
}
