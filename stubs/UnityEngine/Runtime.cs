// Stand-in for the rest of Unity's UnityEngine core the game calls: Time, Input, KeyCode, Camera,
// Screen, Debug, Application, Resources and the asset types, Animator, AudioSource, CanvasGroup,
// SpriteRenderer, coroutine yields, attributes and exceptions. Clock, input, logs and assets
// are served by Headless.Engine.
using System;
using System.Collections.Generic;
using System.IO;
using Headless;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get { return Engine.DeltaTime; } }
		public static float time { get { return (float)Engine.clock; } }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return Engine.mouse; } }
		/// <summary>
		/// Only the left button (0) is reported, unlike Unity, which also reports the right and
		/// middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDownNow; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.mouseUpNow; }
		public static bool GetKeyDown(KeyCode key) { return Engine.keysNow.Contains(key); }
	}

	public enum KeyCode { A = 97, D = 100 }

	public static class Screen
	{
		/// <summary>
		/// A fixed portrait size, unlike Unity, which reports the real screen or window size.
		/// </summary>
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	// Orthographic, over the whole screen.
	public sealed class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = Screen.height / 2f;
		public float aspect { get; } = (float)Screen.width / Screen.height;

		public static Camera main { get { return Engine.MainCamera(); } }

		/// <summary>
		/// Returns the point unchanged, with no camera projection, unlike Unity, which maps screen
		/// pixels into world space through the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public enum LogType { Error, Warning, Log, Exception }
	public enum StackTraceLogType { Full }

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(Convert.ToString(message), "", LogType.Log); }
		public static void LogWarning(object message) { Engine.Log(Convert.ToString(message), "", LogType.Warning); }
		public static void LogError(object message) { Engine.Log(Convert.ToString(message), StackTraceUtility.ExtractStackTrace(), LogType.Error); }
		public static void LogException(Exception exception) { Engine.Report(exception); }
	}

	public static class StackTraceUtility
	{
		public static string ExtractStackTrace() { return Environment.StackTrace; }
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		internal static void Raise(string condition, string stackTrace, LogType type)
		{
			logMessageReceived?.Invoke(condition, stackTrace, type);
		}

		internal static void ClearLogSubscribers() { logMessageReceived = null; }

		public static string persistentDataPath
		{
			get
			{
				var path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "cardgame");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
		public static void SetStackTraceLogType(LogType logType, StackTraceLogType stackTraceType) { }
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object { return (T)Engine.LoadAsset(typeof(T), path); }
		/// <summary>
		/// Always an empty array here, unlike Unity, which loads every asset of the type under the
		/// path.
		/// </summary>
		public static T[] LoadAll<T>(string path) where T : Object { return new T[0]; }
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1f;
		/// <summary>
		/// Play and Stop do nothing, so no sound is heard, unlike Unity's AudioSource.
		/// </summary>
		public void Play() { }
		public void Stop() { }
	}

	public sealed class SpriteRenderer : Component
	{
		public Sprite sprite { get; set; }
	}

	public sealed class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
	}

	// Play(state) fires the state's clip events (declared by the host through
	// Engine.SetAnimatorEvents) on the components of this object, on the clock.
	public sealed class Animator : Behaviour
	{
		public void Play(string stateName) { Engine.PlayAnimation(this, stateName); }
		public void StopPlayback() { Engine.StopAnimation(this); }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour host;
		internal System.Collections.IEnumerator root;
		internal readonly Stack<System.Collections.IEnumerator> stack = new Stack<System.Collections.IEnumerator>();
		internal int resumeFrame;
		internal double resumeAt;
		internal bool done;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public class UnityException : Exception
	{
	}

	public class MissingReferenceException : Exception
	{
	}
}

namespace UnityEngine.Assertions
{
	// Placeholder: the game imports this namespace but uses nothing from it.
	public class AssertionException : Exception
	{
	}
}
