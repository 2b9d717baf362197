// Helpers that start the example's scenes and act as a player does.
using System;
using System.Collections.Generic;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	/// <summary>
	/// A fresh engine with the example's scenes, the given scene loaded and half a second run.
	/// </summary>
	public static void Start(string scene = "Title", int width = 640, int height = 1136, string deviceModel = "Android Phone")
	{
		Host.Reset();
		Screen.SetResolution(width, height, true);
		Host.SetDeviceModel(deviceModel);
		Scenes.Register();
		Application.LoadLevel(scene);
		Host.Run(0.5f);
	}

	/// <summary>
	/// A stage of its own: the common object, a playing GameManager and what the builder adds.
	/// Every strand and balloon made from the prefabs is tracked.
	/// </summary>
	public static void StartPart(Action build)
	{
		Host.Reset();
		Scenes.Register();
		Tracked.All.Clear();
		((GameObject)Resources.Load("Prefab/Udon")).AddComponent<Tracked>();
		((GameObject)Resources.Load("Prefab/Ballon")).AddComponent<Tracked>();
		Host.RegisterScene("Stage1", SceneNo.STAGE1, () =>
		{
			Scenes.Common();
			Scenes.Add<GameManager>(Scenes.Make("GameManager"), "_gameOverLine", Scenes.Make("GameOverLine", null, 0f, -50f), "_confettiEffect", Scenes.Make("Confetti"));
			Scenes.Add<GameUIManager>(Scenes.Make("GameUIManager"), "_pausePanel", Scenes.Make("PausePanel"), "_stageNoLabel", Scenes.Add<UILabel>(Scenes.Make("LevelLabel")));
			build();
		});
		Application.LoadLevel("Stage1");
		Host.RunFrame();
		SingletonMonoBehaviour<GameManager>.Instance.GameStart();
	}

	/// <summary>
	/// The live objects made from a tracked prefab that hold the component.
	/// </summary>
	public static List<T> Made<T>()
	{
		return Tracked.All.Where(go => go && go.GetComponent<T>() != null).Select(go => go.GetComponent<T>()).ToList();
	}

	public static GameManager Game
	{
		get { return SingletonMonoBehaviour<GameManager>.Instance; }
	}

	public static void Click(string name)
	{
		Assert.True(Player.Tap(name), "no " + name + " on the screen");
		Host.Run(0.5f);
	}

	public static GameObject Find(string name)
	{
		return Player.Find(name);
	}

	public static T Get<T>(string name)
	{
		return Player.Find(name).GetComponent<T>();
	}

	public static string Text(string name)
	{
		return Get<UILabel>(name).text;
	}

	public static List<string> Calls
	{
		get { return Host.AndroidCalls.Select(call => call.Substring(call.IndexOf('.') + 1)).ToList(); }
	}

	public static string Music
	{
		get
		{
			AudioSource source = SingletonMonoBehaviour<BGMManager>.Instance.GetComponent<AudioSource>();
			return source.isPlaying ? source.clip.name : null;
		}
	}

	/// <summary>
	/// The names of the effects playing now.
	/// </summary>
	public static List<string> Effects
	{
		get
		{
			AudioSource[] sources = SingletonMonoBehaviour<SEManager>.Instance.GetComponentsInChildren<AudioSource>();
			return sources.Where(s => s.isPlaying && s.clip.name.StartsWith("SE_")).Select(s => s.clip.name).ToList();
		}
	}

	/// <summary>
	/// The strand of the stage's spawner, once it is there.
	/// </summary>
	public static Udon Strand
	{
		get { return Find("UdonSpawn").GetComponentInChildren<Udon>(); }
	}

	/// <summary>
	/// From the game's help screen to the end of the stage: the strand falls at x = 1, and the player
	/// drags the cylinder under it or leaves it where it is.
	/// </summary>
	public static void PlayStage(bool catches)
	{
		Player.Tap("Help");
		Host.RunFrame();
		UdonSpawn spawn = Get<UdonSpawn>("UdonSpawn");
		Scenes.Set(spawn, "_toleranceMin", new Vector2(1f, 0f));
		Scenes.Set(spawn, "_toleranceMax", new Vector2(1f, 0f));
		if (catches)
		{
			Player.Drag(80f, 0f);
		}
		Host.Run(7f);
	}
}

/// <summary>
/// Put on a prefab, so that every copy of it can be found.
/// </summary>
public class Tracked : MonoBehaviour
{
	public static readonly List<GameObject> All = new List<GameObject>();

	void Awake()
	{
		All.Add(gameObject);
	}
}
