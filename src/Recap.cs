/*
 * Records cards as played or skipped; each goes into its own list and into AllCards, which keeps
 * the combined call order.
 */
using System.Collections.Generic;

public class Recap
{
    public List<AbilityData> Played = new List<AbilityData>();
    public List<AbilityData> Skipped = new List<AbilityData>();
    public List<AbilityData> AllCards = new List<AbilityData>();

    public void PlayedCard(AbilityData data)
    {
        Played.Add(data);
        AllCards.Add(data);
    }

    public void SkipCard(AbilityData data)
    {
        Skipped.Add(data);
        AllCards.Add(data);
    }
}
