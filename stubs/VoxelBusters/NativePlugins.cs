// Stand-in for VoxelBusters Native Plugins sharing: there is no share sheet here, so Share logs the
// message that would have been shared.
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
	public enum eShareResult
	{
	}

	public static class Sharing
	{
		public static void Share(string message)
		{
			Debug.Log("Share stand-in: would share \"" + message + "\"");
		}
	}
}
