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
		public static int frameCount { get { return Engine.frame; } }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return Engine.mouse; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDownNow; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.mouseUpNow; }
		public static bool GetMouseButton(int button) { return button == 0 && Engine.mouseHeld; }
		public static bool GetKeyDown(KeyCode key) { return Engine.keysNow.Contains(key); }
		public static bool GetKey(KeyCode key) { return Engine.keysNow.Contains(key); }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		Mouse0 = 323, Mouse1, Mouse2
	}

	public static class Screen
	{
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	public sealed class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = Screen.height / 2f;
		public float aspect { get; set; } = (float)Screen.width / Screen.height;
		public bool orthographic { get; set; } = true;

		public static Camera main { get { return Engine.MainCamera(); } }

		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }
	public enum StackTraceLogType { None, ScriptOnly, Full }

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(Convert.ToString(message), "", LogType.Log); }
		public static void LogWarning(object message) { Engine.Log(Convert.ToString(message), "", LogType.Warning); }
		public static void LogError(object message) { Engine.Log(Convert.ToString(message), StackTraceUtility.ExtractStackTrace(), LogType.Error); }
		public static void LogException(Exception exception) { Engine.Report(exception); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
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
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public sealed class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
	}

	// Play(state) fires the state's clip events (declared by the host through
	// Engine.SetAnimatorEvents) on the components of this object, on the clock.
	public sealed class Animator : Behaviour
	{
		public void Play(string stateName) { Engine.PlayAnimation(this, stateName); }
		public void Play(string stateName, int layer) { Play(stateName); }
		public void StopPlayback() { Engine.StopAnimation(this); }
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour host;
		internal System.Collections.IEnumerator root;
		internal readonly Stack<System.Collections.IEnumerator> stack = new Stack<System.Collections.IEnumerator>();
		internal int resumeFrame;
		internal double resumeAt;
		internal Coroutine waitFor;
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
		public UnityException() { }
		public UnityException(string message) : base(message) { }
		public UnityException(string message, Exception innerException) : base(message, innerException) { }
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException() { }
		public MissingReferenceException(string message) : base(message) { }
	}
}

namespace UnityEngine.Assertions
{
	// Placeholder: the game imports this namespace but uses nothing from it.
	public class AssertionException : Exception
	{
		public AssertionException(string message, string userMessage) : base(message) { }
	}
}
