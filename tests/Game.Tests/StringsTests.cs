/*
 * Checks the game's text table against the code that reads it. After a reset and Strings.Render,
 * every public field of Strings must hold text, and every key built at run time must resolve
 * through StringById. Those keys come from the hero and biome enums, the monsters data file and
 * the HeroPower subclasses, while an unknown key gives null. The test then scans the .cs files in
 * the source folder for Strings.KEY uses and Format calls on a key, counting each call's
 * arguments. It checks every used key's placeholders against those counts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class StringsTests
{
	[Fact]
	public void EveryKeyTheCodeUsesHasTextWithThePlaceholdersItsCallersPass()
	{
		GameBoot.Reset();
		Strings.Render();

		foreach (FieldInfo field in typeof(Strings).GetFields())
		{
			Assert.True(field.GetValue(null) != null, field.Name + " has no text");
		}

		// The keys built at run time, from the enums, the monster data and the hero powers.
		var dynamicKeys = new List<string>(Enum.GetNames(typeof(BiomeType)));
		foreach (string hero in Enum.GetNames(typeof(HeroClass)))
		{
			dynamicKeys.Add(hero);
			dynamicKeys.Add(hero.ToUpper() + "_DESCRIPTION");
		}
		string[][] monsters = Resources.Load<TextAsset>("data/monsters").text.Split('\n')
			.Where(line => line.Trim().Length > 0).Select(line => line.Trim().Split(',')).ToArray();
		// The first row is the header, so the is_boss column is looked up by name there; Skip(1)
		// then reads only monster rows.
		int isBoss = Array.IndexOf(monsters[0], "is_boss");
		foreach (string[] monster in monsters.Skip(1))
		{
			dynamicKeys.Add(monster[0]);
			dynamicKeys.Add(monster[0].ToUpper() + "_DESCRIPTION");
			if (monster[isBoss] == "1")
			{
				dynamicKeys.Add("BOSS_" + monster[0].ToUpper() + "_STORY_NOSUB0");
			}
		}
		foreach (Type power in typeof(HeroPower).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(HeroPower))))
		{
			dynamicKeys.Add(power.Name);
			dynamicKeys.Add(power.Name + "_DESCRIPTION");
		}
		Assert.Contains("BOSS_LICH_STORY_NOSUB0", dynamicKeys);
		Assert.Contains("ManaFountain_DESCRIPTION", dynamicKeys);
		foreach (string key in dynamicKeys)
		{
			Assert.True(Strings.StringById(key) != null, key + " has no text");
		}
		Assert.Null(Strings.StringById("NO_SUCH_KEY"));

		// Every string.Format(Strings.KEY, ...) in the game's code, with the number of arguments it
		// passes. A text holds {0}..{n-1} where every caller passes at least n and, when all callers
		// agree, exactly n; a key the code never formats holds no braces.
		string src = SourceFolder();
		var argCounts = new Dictionary<string, List<int>>();
		var usedKeys = new HashSet<string>();
		// Strings.cs is left out so that the keys' own definitions are not counted as uses.
		foreach (string code in Directory.GetFiles(src, "*.cs").Where(f => !f.EndsWith("Strings.cs")).Select(File.ReadAllText))
		{
			foreach (Match use in Regex.Matches(code, @"\bStrings\.([A-Z][A-Z0-9_]*)\b"))
			{
				usedKeys.Add(use.Groups[1].Value);
			}
			foreach (Match call in Regex.Matches(code, @"Format\s*\(\s*Strings\.([A-Z][A-Z0-9_]*)"))
			{
				string key = call.Groups[1].Value;
				if (!argCounts.ContainsKey(key))
				{
					argCounts[key] = new List<int>();
				}
				// The scan starts just past the key, so each top-level comma counts one argument.
				// Format(Strings.X, a, f(b, c)) gives 2, because the comma inside f sits at depth
				// 1.
				argCounts[key].Add(ArgumentsAfter(code, call.Index + call.Length));
			}
		}
		Assert.Equal(new[] { 1, 2 }, argCounts["LEVEL_UP_CONFIRM_UPGRADE"].OrderBy(n => n));

		foreach (string key in usedKeys)
		{
			string text = Strings.StringById(key);
			Assert.True(text != null, key + " has no text");
			int[] placeholders = Regex.Matches(text, @"\{(\d+)\}").Select(m => int.Parse(m.Groups[1].Value)).Distinct().OrderBy(n => n).ToArray();
			// The distinct indices must run from 0 without gaps: a text with {0} and {2} fails, as
			// does one with only {1}.
			Assert.True(placeholders.SequenceEqual(Enumerable.Range(0, placeholders.Length)), key + ": placeholders not 0..n-1");
			Assert.True(Regex.Replace(text, @"\{\d+\}", "").IndexOfAny(new[] { '{', '}' }) < 0, key + ": stray brace");
			List<int> counts;
			if (!argCounts.TryGetValue(key, out counts))
			{
				Assert.True(placeholders.Length == 0, key + " is never formatted but has placeholders");
			}
			else
			{
				Assert.True(placeholders.Length <= counts.Min(), key + " wants more arguments than a caller passes");
				// If callers pass different counts, as the two counts of LEVEL_UP_CONFIRM_UPGRADE
				// do, only the upper bound above applies. Otherwise the text must use exactly the
				// number passed.
				Assert.True(counts.Distinct().Count() > 1 || placeholders.Length == counts[0], key + " does not use every argument");
			}
		}
	}

	/// <summary>
	/// Counts the top-level arguments after the key, up to the call's closing parenthesis.
	/// </summary>
	private static int ArgumentsAfter(string code, int index)
	{
		int depth = 0;
		int count = 0;
		for (int i = index; ; i++)
		{
			char c = code[i];
			if (c == '"')
			{
				// Jumps to the next quote so that commas and brackets inside a string literal are
				// not counted.
				i = code.IndexOf('"', i + 1);
			}
			else if (c == '(' || c == '[')
			{
				depth++;
			}
			else if (c == ']')
			{
				depth--;
			}
			else if (c == ')')
			{
				// The post-decrement tests the depth before the drop: a ')' met at depth 0 is the
				// Format call's own closing parenthesis.
				if (depth-- == 0)
				{
					return count;
				}
			}
			else if (c == ',' && depth == 0)
			{
				count++;
			}
		}
	}

	private static string SourceFolder()
	{
		string dir = AppContext.BaseDirectory;
		// Walks up the parent directories from the test's base directory until one holds
		// src/Strings.cs.
		while (!File.Exists(Path.Combine(dir, "src", "Strings.cs")))
		{
			dir = Path.GetDirectoryName(dir);
		}
		return Path.Combine(dir, "src");
	}
}
