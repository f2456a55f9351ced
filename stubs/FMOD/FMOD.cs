// Stand-in for the FMOD Studio Unity integration (FMOD, FMOD.Studio, FMODUnity). There is no sound
// device here: every call is accepted and does nothing audible; the lookups return usable objects.
using System;

namespace FMOD
{
	public enum RESULT
	{
		OK
	}
}

namespace FMOD.Studio
{
	public enum STOP_MODE
	{
		ALLOWFADEOUT,
		IMMEDIATE
	}

	public class ParameterInstance
	{
		public RESULT setValue(float value) { return RESULT.OK; }
	}

	public class EventInstance
	{
		public RESULT start() { return RESULT.OK; }
		public RESULT stop(STOP_MODE mode) { return RESULT.OK; }
		public RESULT release() { return RESULT.OK; }

		public RESULT getParameter(string name, out ParameterInstance instance)
		{
			instance = new ParameterInstance();
			return RESULT.OK;
		}
	}

	public class VCA
	{
		public RESULT setVolume(float volume) { return RESULT.OK; }
	}
}

namespace FMODUnity
{
	using FMOD.Studio;
	using UnityEngine;

	[AttributeUsage(AttributeTargets.Field)]
	public class EventRefAttribute : Attribute
	{
	}

	public static class RuntimeManager
	{
		public static void PlayOneShot(string path, Vector3 position = new Vector3()) { }
		public static EventInstance CreateInstance(string path) { return new EventInstance(); }
		public static VCA GetVCA(string path) { return new VCA(); }
	}

	public static class RuntimeUtils
	{
		public static void EnforceLibraryOrder() { }
	}

	public class StudioEventEmitter : MonoBehaviour
	{
		public void Play() { }
	}
}
