// Stand-in for the Fabric SDK (Crashlytics crash reports, Answers analytics): nothing is sent;
// each call is logged.
using System.Collections.Generic;
using UnityEngine;

namespace Fabric
{
	// Placeholder so that `using Fabric;` resolves; the game uses no type of this namespace itself.
	public static class FabricInit
	{
	}
}

namespace Fabric.Crashlytics
{
	public static class Crashlytics
	{
		public static void RecordCustomException(string name, string reason, string stackTraceString)
		{
			Debug.Log("Crashlytics stand-in: custom exception '" + name + "': " + reason);
		}
	}
}

namespace Fabric.Answers
{
	public static class Answers
	{
		public static void LogCustom(string eventName, Dictionary<string, object> customAttributes = null)
		{
			Debug.Log("Answers stand-in: custom event '" + eventName + "'");
		}
	}
}
