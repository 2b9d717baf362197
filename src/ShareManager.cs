/*
 * Persistent singleton that turns a ShareLocation into text via Config.GetShareTextFormat and
 * hands it to SharePlugin. A duplicate destroys only its own component.
 */
using System;
using UnityEngine;

public class ShareManager : SingletonMonoBehaviour<ShareManager>
{
	private SharePlugin _sharePlugin;

	private void Awake()
	{
		if (this != SingletonMonoBehaviour<ShareManager>.Instance)
		{
			UnityEngine.Object.Destroy(this);
			return;
		}
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		_sharePlugin = base.gameObject.AddComponent<SharePlugin>();
		_sharePlugin.Init();
	}

	public void Tweet(ShareLocation location)
	{
		_sharePlugin.Tweet(Config.GetShareTextFormat(location));
	}
}
