// Stand-in for Unity's application, time, screen, device, input, logging, resources, saved
// settings and the game's Android plug-in, which records its calls and answers nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale { get; set; } = 1f;

		/// <summary>
		/// A frame is a sixtieth of a second, scaled.
		/// </summary>
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public enum SystemLanguage
	{
		English,
		Japanese,
	}

	public static class Application
	{
		internal static SystemLanguage Language = SystemLanguage.Japanese;

		public static int targetFrameRate { get; set; }

		public static int loadedLevel { get { return Runtime.LoadedLevel; } }

		public static string loadedLevelName { get { return Runtime.LoadedLevelName; } }

		public static SystemLanguage systemLanguage { get { return Language; } }

		/// <summary>
		/// Takes effect at the start of the next frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Runtime.PendingLoads.Add(new KeyValuePair<string, bool>(name, false));
		}

		public static void LoadLevelAdditive(string name)
		{
			Runtime.PendingLoads.Add(new KeyValuePair<string, bool>(name, true));
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 640;

		public static int height { get; private set; } = 1136;

		/// <summary>
		/// The fullscreen argument is ignored here, unlike Unity, which also switches the window
		/// mode.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class SystemInfo
	{
		internal static string DeviceModel = "Android Phone";

		public static string deviceModel { get { return DeviceModel; } }
	}

	public static class Input
	{
		internal static Vector3 Position;
		internal static bool Pressed;
		static bool _wasPressed;
		static bool _down;
		static bool _up;

		public static Vector3 mousePosition { get { return Position; } }

		/// <summary>
		/// Only the left button exists here, so any other index gives false, whereas Unity also
		/// reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && Pressed; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && _down; }

		public static bool GetMouseButtonUp(int button) { return button == 0 && _up; }

		internal static void BeginFrame()
		{
			_down = Pressed && !_wasPressed;
			_up = !Pressed && _wasPressed;
			_wasPressed = Pressed;
		}

		internal static void Reset()
		{
			Position = Vector3.zero;
			Pressed = _wasPressed = _down = _up = false;
		}
	}

	public enum KeyCode
	{
		None = 0,
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			return Runtime.LoadAsset(path);
		}

		public static Object[] LoadAll(string path)
		{
			return Runtime.AssetBuilders.Keys.Where(key => key.StartsWith(path + "/")).ToList().Select(Runtime.LoadAsset).ToArray();
		}

		/// <summary>
		/// Frees nothing here, unlike Unity, which unloads assets that are no longer referenced.
		/// </summary>
		public static void UnloadUnusedAssets()
		{
		}
	}

	public enum AndroidActivityIndicatorStyle
	{
		DontShow = -1,
		Large = 0,
	}

	public static class Handheld
	{
		internal static AndroidActivityIndicatorStyle Style = AndroidActivityIndicatorStyle.DontShow;
		internal static bool IsIndicatorShown;

		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
		{
			Style = style;
		}

		public static void StartActivityIndicator()
		{
			IsIndicatorShown = Style != AndroidActivityIndicatorStyle.DontShow;
		}

		public static void StopActivityIndicator()
		{
			IsIndicatorShown = false;
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> Values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static string GetString(string key, string defaultValue)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static void Save()
		{
		}
	}

	/// <summary>
	/// The game's Android plug-in is not here: each call is recorded as Class.method(args) and
	/// printed, and nothing answers.
	/// </summary>
	public class AndroidJavaObject
	{
		readonly string _className;

		public AndroidJavaObject(string className, params object[] args)
		{
			_className = className;
			Record("<init>", args);
		}

		public void Call(string methodName, params object[] args)
		{
			Record(methodName, args);
		}

		void Record(string methodName, object[] args)
		{
			string call = _className + "." + methodName + "(" + string.Join(", ", args) + ")";
			Host.AndroidCalls.Add(call);
			Console.WriteLine("Android: " + call);
		}
	}
}
