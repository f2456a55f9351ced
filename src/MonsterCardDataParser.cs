/*
 * Reads a text resource into a map from monster name to a list of hands, each a ten-slot
 * AbilityGenerator array. After the first line, a line containing '#' starts a new monster in
 * _currentMonster, and each later line adds one hand to it until the next '#' line, so a monster's
 * header must precede its ability lines.
 */
using System.Collections.Generic;
using UnityEngine;

public class MonsterCardDataParser
{
    public Dictionary<string, List<AbilityGenerator[]>> MonsterToCardsMap = new Dictionary<string, List<AbilityGenerator[]>>();
    private string _currentMonster;

    public void Load(string fileName)
    {
        TextAsset allAbilitiesText = Resources.Load<TextAsset>(fileName);

        string[] lines = allAbilitiesText.text.Split(new[] { "\n" }, System.StringSplitOptions.None);

        for (int i = 1; i < lines.Length; i++)
        {
            string line = lines[i];
            if (line.Contains("#"))
            {
                ProcessNewMonster(line);
            }
            else
            {
                ProcessAbilityForCurrentMonster(line);
            }
        }
    }

    private void ProcessNewMonster(string line)
    {
        string[] splitByComma = line.Split(new[] { "," }, System.StringSplitOptions.None);
        // The key is the text between '#' and the first comma; a repeated name makes Add throw.
        _currentMonster = splitByComma[0].Split(new[] { "#" }, System.StringSplitOptions.None)[1];
        MonsterToCardsMap.Add(_currentMonster, new List<AbilityGenerator[]>());
    }

    private void ProcessAbilityForCurrentMonster(string line)
    {
        if (string.IsNullOrEmpty(line))
        {
            return;
        }
        string[] splitByComma = line.Split(new[] { "," }, System.StringSplitOptions.None);
        string[] nameAndLevel = splitByComma[0].Split(new[] { ":" }, System.StringSplitOptions.None);
        string abilityName = nameAndLevel[0];
        // Example: 'name:2' gives level 1; with no ':' the level is 0.
        int level = nameAndLevel.Length == 2 ? int.Parse(nameAndLevel[1]) - 1 : 0;

        // Column i fills slot i - 1; an eleventh column throws inside the try and is logged, and
        // failed slots stay null.
        AbilityGenerator[] hand = new AbilityGenerator[10];
        for (int i = 1; i < splitByComma.Length; i++)
        {
            try
            {
                var generator = new AbilityGenerator(abilityName, level, int.Parse(splitByComma[i]));
                hand[i - 1] = generator;
            }
            catch (System.Exception ex)
            {
                Debug.LogError(ex.Message);
                Debug.LogError(_currentMonster + " failed parsing with error");
            }
        }

        MonsterToCardsMap[_currentMonster].Add(hand);
    }
}
