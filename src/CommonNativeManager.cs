/*
 * Singleton that owns the CommonNativePlugin. Every other plugin makes its native calls through
 * this manager's CommonAndroidPlugin, so this Awake must run before those calls. On each level
 * load it sends analytics events and raises the play count on the result scene. It then asks
 * AdManager to refresh ads for that level.
 */
using System;
using UnityEngine;

public class CommonNativeManager : SingletonMonoBehaviour<CommonNativeManager>
{
	private CommonNativePlugin _commonNativePlugin;

	public AndroidJavaObject CommonAndroidPlugin
	{
		get
		{
			return _commonNativePlugin.AndroidPlugin;
		}
	}

	private void Awake()
	{
		if (this != SingletonMonoBehaviour<CommonNativeManager>.Instance)
		{
			UnityEngine.Object.Destroy(base.gameObject);
			return;
		}
		_commonNativePlugin = base.gameObject.AddComponent<CommonNativePlugin>();
		_commonNativePlugin.Init();
	}

	private void OnLevelWasLoaded(int level)
	{
		switch (level)
		{
		case SceneNo.GAME:
			_commonNativePlugin.ReportToFlurry("T_GAME_START");
			break;
		case SceneNo.RESULT:
			// The count is raised first so that both the report below and the splash request from
			// UpdateAdWithScene see the new value.
			SingletonMonoBehaviour<GameDataManager>.Instance.IncreasePlayCount();
			ReportPlayCountToFlurryIfneeded();
			break;
		}
		SingletonMonoBehaviour<AdManager>.Instance.UpdateAdWithScene(level);
	}

	private void ReportPlayCountToFlurryIfneeded()
	{
		int playCount = SingletonMonoBehaviour<GameDataManager>.Instance.LoadPlayCount();
		if (playCount <= 10)
		{
			_commonNativePlugin.ReportToFlurry(string.Format("PLAY_COUNT:{0}", playCount));
		}
		else if (playCount <= 100 && playCount % 10 == 0)
		{
			_commonNativePlugin.ReportToFlurry(string.Format("PLAY_COUNT:{0}", playCount));
		}
		else if (playCount <= 1000 && playCount % 100 == 0)
		{
			_commonNativePlugin.ReportToFlurry(string.Format("PLAY_COUNT:{0}", playCount));
		}
		else if (playCount <= 10000 && playCount % 1000 == 0)
		{
			_commonNativePlugin.ReportToFlurry(string.Format("PLAY_COUNT:{0}", playCount));
		}
		else if (playCount <= 100000 && playCount % 10000 == 0)
		{
			_commonNativePlugin.ReportToFlurry(string.Format("PLAY_COUNT:{0}", playCount));
		}
	}

	public void ShowNorvetroWeb()
	{
		_commonNativePlugin.ShowNorvetroWeb();
	}

	public void ShowReviewPopUp()
	{
		_commonNativePlugin.ShowReviewPopUp();
	}
}
