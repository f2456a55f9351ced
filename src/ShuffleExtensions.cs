using System;
using System.Collections.Generic;

namespace ExtensionMethods
{
	public static class ShuffleExtensions
	{
		/// <summary>
		/// Shuffles the list in place (Fisher-Yates) with the given random.
		/// </summary>
		public static void Shuffle<T>(this IList<T> list, Random rng)
		{
			for (int i = list.Count - 1; i > 0; i--)
			{
				int j = rng.Next(i + 1);
				T card = list[i];
				list[i] = list[j];
				list[j] = card;
			}
		}
	}
}
