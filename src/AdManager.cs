/*
 * Decides which native ad layout to request as scenes change. Awake keeps the first instance and
 * attaches an AdPlugin, and every other method returns early when no plugin was added. Start links
 * leaderboard display to a ranking ad, then runs OnInitNative. OnInitNative sets the review flag
 * and refreshes ads for the loaded level without a splash. UpdateAdWithScene looks the scene up in
 * a fixed table, may request a splash ad, and then sends the scene number to the native side.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdManager : SingletonMonoBehaviour<AdManager>
{
	private enum AdTypeWithScene
	{
		Banner,
		Rectangle,
		Splash,
		NorvetroHeader,
		NorvetroBig
	}

	/// <summary>
	/// This scene number maps to an empty ad list, so HideAd passes the table lookup and only sends
	/// 1000 to the native updateAd call.
	/// </summary>
	private const int HIDE_AD_NO = 1000;

	private AdPlugin _adPlugin;

	/// <summary>
	/// UpdateAdWithScene reads only whether Splash is in a scene's list. A scene number missing
	/// from the table makes it do nothing.
	/// </summary>
	private static readonly Dictionary<int, List<AdTypeWithScene>> ENABLE_AD_WITH_SCENE_DICT;

	private bool _isRevewing = true;

	public bool IsRevewing
	{
		get
		{
			return _isRevewing;
		}
	}

	static AdManager()
	{
		ENABLE_AD_WITH_SCENE_DICT = new Dictionary<int, List<AdTypeWithScene>>
		{
			{ SceneNo.TITLE, new List<AdTypeWithScene>
			{
				AdTypeWithScene.Banner,
				AdTypeWithScene.NorvetroHeader,
				AdTypeWithScene.Splash
			} },
			{ SceneNo.STAGE_SELECT, new List<AdTypeWithScene>
			{
				AdTypeWithScene.Banner,
				AdTypeWithScene.NorvetroHeader
			} },
			{ SceneNo.LOAD, new List<AdTypeWithScene>
			{
				AdTypeWithScene.Banner,
				AdTypeWithScene.Rectangle
			} },
			{ SceneNo.GAME, new List<AdTypeWithScene>
			{
				AdTypeWithScene.Banner
			} },
			{ SceneNo.RESULT, new List<AdTypeWithScene>
			{
				AdTypeWithScene.NorvetroHeader,
				AdTypeWithScene.NorvetroBig,
				AdTypeWithScene.Splash,
				AdTypeWithScene.Rectangle
			} },
			{ HIDE_AD_NO, new List<AdTypeWithScene>() }
		};
	}

	private void Awake()
	{
		if (this != SingletonMonoBehaviour<AdManager>.Instance)
		{
			UnityEngine.Object.Destroy(base.gameObject);
			return;
		}
		_adPlugin = base.gameObject.AddComponent<AdPlugin>();
		_adPlugin.Init();
	}

	private void Start()
	{
		if (!_adPlugin)
		{
			return;
		}
		SingletonMonoBehaviour<RankingManager>.Instance.OnShowLeaderBoard += _adPlugin.AddAdToLeaderBoard;
		OnInitNative("false");
	}

	private void OnInitNative(string isRevewing)
	{
		// Only the exact string "true" turns review mode on. Any other value, including the
		// "false" sent from Start, turns it off.
		_isRevewing = isRevewing == "true";
		UpdateAdWithScene(Application.loadedLevel, false);
		Debug.Log("OnInitNative : " + _isRevewing);
		if (!_isRevewing)
		{
			CARewardHelper.Init();
		}
	}

	public void UpdateAdWithScene(int sceneNo, bool canSplash = true)
	{
		if (!_adPlugin)
		{
			return;
		}
		if (!ENABLE_AD_WITH_SCENE_DICT.ContainsKey(sceneNo))
		{
			return;
		}
		List<AdTypeWithScene> list = ENABLE_AD_WITH_SCENE_DICT[sceneNo];
		// A splash needs three things: Splash in the scene's list, a previous scene not named
		// "StageSelect", and canSplash. OnInitNative passes false, so the first refresh never
		// shows one.
		if (list.Contains(AdTypeWithScene.Splash) && SingletonMonoBehaviour<SceneManager>.Instance.BeforeSceneName != "StageSelect" && canSplash)
		{
			_adPlugin.ShowSplashAd(sceneNo, SingletonMonoBehaviour<GameDataManager>.Instance.LoadPlayCount());
		}
		_adPlugin.UpdateAdInAndroid(sceneNo);
	}

	public void HideAd()
	{
		if (_adPlugin)
		{
			UpdateAdWithScene(HIDE_AD_NO);
		}
	}

	public void UpdatePauseAd(bool enable)
	{
		if (_adPlugin)
		{
			_adPlugin.UpdatePauseAd(enable);
		}
	}

	public void ShowWallAd()
	{
		if (_adPlugin)
		{
			_adPlugin.ShowWallAd();
		}
	}
}
