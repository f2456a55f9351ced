using UnityEngine;

public static class MiscUtil
{
	/// <summary>
	/// -1 or +1, to pick a random sign.
	/// </summary>
	public static int CoinFlip()
	{
		return Random.Range(0, 2) == 0 ? -1 : 1;
	}

	public static int ZeroOrOne()
	{
		return Random.Range(0, 2);
	}
}
