/*
 * Describes one card entry: either a factory delegate or an ability name, plus the card level and
 * how many copies to build (one by default).
 */
using System;

public class AbilityGenerator
{
	public Func<AbilityData> AbilityGeneratorMethod;
	public string AbilityName;
	public int CardLevel;
	public int Quantity;

	public AbilityGenerator( Func<AbilityData> generator, int level, int quantity = 1 )
	{
		AbilityGeneratorMethod = generator;
		CardLevel = level;
		Quantity = quantity;
	}

	public AbilityGenerator( string abilityName, int level, int quantity = 1 )
	{
		AbilityName = abilityName;
		CardLevel = level;
		Quantity = quantity;
	}
}
