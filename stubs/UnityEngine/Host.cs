// Stand-in host: what the engine's player does outside the scripts (registering scenes and
// assets, running frames, the device's settings and input). Used by the example and the tests.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>
		/// Every call made to the Android plug-in, as Class.method(args).
		/// </summary>
		public static readonly List<string> AndroidCalls = new List<string>();

		public static bool IsActivityIndicatorShown { get { return Handheld.IsIndicatorShown; } }

		public static void RegisterScene(string name, int buildIndex, Action build)
		{
			Runtime.Scenes[name] = new Runtime.Scene { Index = buildIndex, Build = build };
		}

		/// <summary>
		/// The builder runs on the first load; what it makes is an asset, outside every scene.
		/// </summary>
		public static void RegisterAsset(string path, Func<Object> build)
		{
			Runtime.AssetBuilders[path] = build;
		}

		public static AudioClip CreateClip(string name, float length)
		{
			return new AudioClip(name, length);
		}

		public static void RunFrame()
		{
			Runtime.Frame();
		}

		public static void Run(float seconds)
		{
			for (float time = 0f; time < seconds - 1e-4f; time += 1f / 60f)
			{
				Runtime.Frame();
			}
		}

		public static void SetDeviceModel(string deviceModel)
		{
			SystemInfo.DeviceModel = deviceModel;
		}

		public static void SetSystemLanguage(SystemLanguage language)
		{
			Application.Language = language;
		}

		public static void SetMouse(Vector3 position, bool pressed)
		{
			Input.Position = position;
			Input.Pressed = pressed;
		}

		public static void SendToAll(string message, object argument)
		{
			Runtime.SendToAll(message, argument);
		}

		public static void Reset()
		{
			Runtime.Reset();
			Input.Reset();
			PlayerPrefs.Values.Clear();
			AndroidCalls.Clear();
			Handheld.Style = AndroidActivityIndicatorStyle.DontShow;
			Handheld.IsIndicatorShown = false;
			Time.timeScale = 1f;
			Screen.SetResolution(640, 1136, true);
			SystemInfo.DeviceModel = "Android Phone";
			Application.Language = SystemLanguage.Japanese;
		}
	}
}
