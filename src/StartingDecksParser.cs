/*
 * Reads data/hero_decks into a map from HeroClass to that hero's starting AbilityGenerator list,
 * then prints every deck to the log. A line containing '#' names the current hero, parsed by
 * HeroClass enum name, and each later non-empty line adds one generator to that hero until the
 * next '#' line.
 */
using System.Collections.Generic;
using UnityEngine;


public class StartingDecksParser
{
    public Dictionary<HeroClass, List<AbilityGenerator>> HeroIdToDeckMap = new Dictionary<HeroClass, List<AbilityGenerator>>();
    private string _currentHeroId;

    public void Load()
    {
        TextAsset allAbilitiesText = Resources.Load<TextAsset>("data/hero_decks");
        // Splitting on CRLF only means a file with bare LF line ends arrives as one line.
        string[] lines = allAbilitiesText.text.Split(new[] { "\r\n" }, System.StringSplitOptions.None);
        for (int i = 0; i < lines.Length; i++)
        {
            if (string.IsNullOrEmpty(lines[i]))
            {
                continue;
            }
            if (lines[i].Contains("#"))
            {
                string[] split = lines[i].Split(new[] { "#" }, System.StringSplitOptions.None);
                // The hero name is the text between '#' and the next comma; a repeat makes Add
                // throw.
                _currentHeroId = split[1].Split(new[] { "," }, System.StringSplitOptions.None)[0];
                HeroIdToDeckMap.Add((HeroClass)System.Enum.Parse(typeof(HeroClass), _currentHeroId), new List<AbilityGenerator>());
            }
            else
            {
                string[] split = lines[i].Split(new[] { "," }, System.StringSplitOptions.None);
                string[] nameAndLevel = split[0].Split(new[] { ":" }, System.StringSplitOptions.None);
                string abilityName = nameAndLevel[0];
                // 'name:3' gives level 2, no ':' gives 0; split[1] must be an integer or int.Parse
                // throws.
                int level = nameAndLevel.Length == 2 ? int.Parse(nameAndLevel[1]) - 1 : 0;
                Debug.Log("about to add " + abilityName);
                HeroIdToDeckMap[(HeroClass)System.Enum.Parse(typeof(HeroClass), _currentHeroId)].Add(new AbilityGenerator(abilityName, level, int.Parse(split[1])));
                Debug.Log("finishied adding" + abilityName);
            }
        }

        MonoBehaviour.print("STARTERS");
        foreach (HeroClass id in HeroIdToDeckMap.Keys)
        {
            MonoBehaviour.print("starter for " + id);
            foreach (AbilityGenerator data in HeroIdToDeckMap[id])
            {
                MonoBehaviour.print(data.AbilityName + " / " + data.Quantity);
            }
        }
    }
}
