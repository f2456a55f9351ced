public static class Constants
{
	/// <summary>
	/// Tag of objects that come from a pool.
	/// </summary>
	public const string POOLED_OBJECT = "PooledObject";
}
