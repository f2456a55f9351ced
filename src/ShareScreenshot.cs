using VoxelBusters.NativePlugins;

/// <summary>
/// Hands the message to the platform's share service; nothing waits for the result.
/// </summary>
public static class ShareScreenshot
{
	public static void Share(string message)
	{
		Sharing.Share(message);
	}
}
