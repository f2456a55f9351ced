/*
 * Builds MonsterMap from the data/monsters CSV resource, one Monster per non-empty line after the
 * header, keyed by the first column, with column positions taken from the readonly index fields.
 * Flags are true only for the text '1', damage types and biomes are parsed by enum name, and
 * starting buffs come from AbilityFactory. Biome membership is written into
 * GameData.Instance.BiomeMap as a side effect, so that map needs an entry for every biome named.
 */
using System.Collections.Generic;
using UnityEngine;


public class MonsterDataParser
{
    private readonly int ID = 0;
    public Dictionary<string, Monster> MonsterMap = new Dictionary<string, Monster>();
    private readonly int NAME = 1;
    private readonly int MIN_LEVEL = 2;
    private readonly int MAX_LEVEL = 3;
    private readonly int RESISTANCE = 4;
    private readonly int WEAKNESS = 5;
    private readonly int EXTRA_HP = 6;
    private readonly int EXTRA_SPEED = 7;
    private readonly int LESS_SPEED = 8;
    private readonly int IS_BOSS = 9;
    private readonly int BUFF_LIST = 10;
    private readonly int BIOMES = 11;
    private readonly int IS_DEMON = 12;

    public void Load()
    {
        TextAsset monstersDataText = Resources.Load<TextAsset>("data/monsters");
        string[] lines = monstersDataText.text.Split(new[] { "\n" }, System.StringSplitOptions.None);
        for (int i = 1; i < lines.Length; i++)
        {
            if (string.IsNullOrEmpty(lines[i]))
            {
                continue;
            }
            // Removing '\r' lets the last column, IS_DEMON, equal '1' in CRLF files.
            lines[i] = lines[i].Replace("\r", string.Empty);
            Monster monster = new Monster();
            // A row needs at least thirteen columns, or reading IS_DEMON throws.
            string[] line = lines[i].Split(new[] { "," }, System.StringSplitOptions.None);
            string id = line[ID];
            string name = line[NAME];
            string resistance = line[RESISTANCE];
            string weakness = line[WEAKNESS];
            bool isBoss = line[IS_BOSS].Equals("1");
            string buffList = line[BUFF_LIST];
            string biomes = line[BIOMES];
            bool isDemon = line[IS_DEMON].Equals("1");

            monster.Id = id;
            monster.Name = Strings.StringById(id);

            monster.IsBoss = isBoss;
            monster.IsExtraStrong = line[EXTRA_HP].Equals("1");
            monster.IsDemon = isDemon;
            monster.SpriteName = Sprites.CHARACTER_UI_PATH + id;
            ProcessResistances(monster, resistance, weakness);
            ProcessStartingBuffs(monster, buffList);
            ProcessBiomes(id, monster, biomes);
            // A duplicate id makes Add throw after its biome entries were already recorded.
            MonsterMap.Add(id, monster);
        }
    }

    private void ProcessBiomes(string monsterId, Monster monster, string biomeList)
    {
        // An empty biome column puts the monster in no biome list.
        if (string.IsNullOrEmpty(biomeList) || biomeList.Equals("\r") || biomeList.Equals("\r\n"))
        {
            return;
        }

        // Example: 'A|B' adds the id to two biomes, to BossIds for a boss and to MonsterIds
        // otherwise.
        string[] biomes = biomeList.Split(new[] { "|" }, System.StringSplitOptions.None);
        foreach (string biome in biomes)
        {
            BiomeType biomeType = (BiomeType)System.Enum.Parse(typeof(BiomeType), biome);
            if (!monster.IsBoss)
            {
                GameData.Instance.BiomeMap[biomeType].MonsterIds.Add(monsterId);
            }
            else
            {
                GameData.Instance.BiomeMap[biomeType].BossIds.Add(monsterId);
            }
        }
    }

    private void ProcessResistances(Monster monster, string resistance, string weakness)
    {
        // Both columns must name a DamageType member; an empty one makes Enum.Parse throw.
        monster.Resistance = (DamageType)System.Enum.Parse(typeof(DamageType), resistance);
        monster.Weakness = (DamageType)System.Enum.Parse(typeof(DamageType), weakness);
    }

    private void ProcessStartingBuffs(Monster monster, string startingBuffList)
    {
        // Empty pieces are skipped, so an empty column or a trailing '|' adds no buff.
        string[] cardNames = startingBuffList.Split(new[] { "|" }, System.StringSplitOptions.None);
        foreach (string cardName in cardNames)
        {
            if (string.IsNullOrEmpty(cardName))
            {
                continue;
            }
            monster.StartingBuffs.Add(AbilityFactory.AbilityWithName(cardName));
        }
    }
}
