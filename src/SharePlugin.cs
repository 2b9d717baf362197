/*
 * Logs the text length and content, then passes the text to the native launchTwitterWithMessage
 * method.
 */
using UnityEngine;

public class SharePlugin : NativePlugin
{
	public void Init()
	{
		Init(null, string.Empty);
	}

	public void Tweet(string text)
	{
		Debug.Log("Tweet 文字数 : " + text.Length + "\n" + text);
		SingletonMonoBehaviour<CommonNativeManager>.Instance.CommonAndroidPlugin.Call("launchTwitterWithMessage", text);
	}
}
