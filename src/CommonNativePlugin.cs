/*
 * Passes ANDROID_CLASS_NAME to the base Init and exposes the base's Android object. The report,
 * web and review methods reach that object again through the CommonNativeManager singleton, which
 * holds this same component.
 */
using UnityEngine;

public class CommonNativePlugin : NativePlugin
{
	private const string ANDROID_CLASS_NAME = "NorvetroPlugin";

	public AndroidJavaObject AndroidPlugin
	{
		get
		{
			return _androidPlugin;
		}
	}

	public void Init()
	{
		Init(null, ANDROID_CLASS_NAME);
	}

	public void ReportToFlurry(string key)
	{
		Debug.Log("ReportToFlurry : " + key);
		SingletonMonoBehaviour<CommonNativeManager>.Instance.CommonAndroidPlugin.Call("reportToFlurry", key);
	}

	public void ShowNorvetroWeb()
	{
		Debug.Log("ShowNorvetroWeb");
		// The Japanese setting picks the JPN native method; every other language goes to the USA
		// one.
		if (Config.IsJapanese())
		{
			SingletonMonoBehaviour<CommonNativeManager>.Instance.CommonAndroidPlugin.Call("showNorvetroWebJPN");
		}
		else
		{
			SingletonMonoBehaviour<CommonNativeManager>.Instance.CommonAndroidPlugin.Call("showNorvetroWebUSA");
		}
	}

	public void ShowReviewPopUp()
	{
		Debug.Log("ShowReviewPopUp");
		SingletonMonoBehaviour<CommonNativeManager>.Instance.CommonAndroidPlugin.Call("showReviewPopup");
	}
}
