/*
 * Turns ad requests into calls on the shared Android object held by CommonNativeManager, so that
 * manager must exist before any call. Splash, leaderboard, pause, scene and wall requests each map
 * to a named native method. The per-type Update…Ad methods only write a log line.
 */
using UnityEngine;

public class AdPlugin : NativePlugin
{
	public void Init()
	{
		Init(null, string.Empty);
	}

	public void ShowSplashAd(int scene, int playCount)
	{
		Debug.Log("ShowSplashAd : " + scene);
		// TITLE asks for the rank ad with no argument. Every other scene passes the play count, so
		// twelve plays gives showOptionalAd(12).
		switch (scene)
		{
		case SceneNo.TITLE:
			SingletonMonoBehaviour<CommonNativeManager>.Instance.CommonAndroidPlugin.Call("showOptionalAdRank");
			break;
		default:
			SingletonMonoBehaviour<CommonNativeManager>.Instance.CommonAndroidPlugin.Call("showOptionalAd", playCount);
			break;
		}
	}

	public void AddAdToLeaderBoard()
	{
		Debug.Log("AddAdToLeaderBoard");
		SingletonMonoBehaviour<CommonNativeManager>.Instance.CommonAndroidPlugin.Call("showOptionalAdRank");
	}

	public void UpdatePauseAd(bool enable)
	{
		Debug.Log("UpdatePauseAd : " + enable);
		// Enabling sends 10000 as the scene number. Disabling sends SceneNo.GAME, the same request
		// that loading the GAME scene makes.
		if (enable)
		{
			UpdateAdInAndroid(10000);
		}
		else
		{
			UpdateAdInAndroid(SceneNo.GAME);
		}
	}

	public void UpdateNorvetroHeaderAd(bool enable)
	{
		Debug.Log("UpdateNorvetroHeaderAd : " + enable);
	}

	public void UpdateBannerAd(bool enable)
	{
		Debug.Log("UpdateBannerAd : " + enable);
	}

	public void UpdateRectangleAd(bool enable, int scene)
	{
		Debug.Log("UpdateRectangleAd : " + enable + ", " + scene);
	}

	public void UpdateNorvetroBigAd(bool enable)
	{
		Debug.Log("UpdateNorvetroBigAd : " + enable);
	}

	public void UpdateAdInAndroid(int scene)
	{
		Debug.Log("UpdateAdInAndroid : " + scene);
		SingletonMonoBehaviour<CommonNativeManager>.Instance.CommonAndroidPlugin.Call("updateAd", scene);
	}

	public void ShowWallAd()
	{
		Debug.Log("ShowWallAd");
		SingletonMonoBehaviour<CommonNativeManager>.Instance.CommonAndroidPlugin.Call("showWallAd");
	}
}
