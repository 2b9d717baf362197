/*
 * Scene singleton that starts the title BGM in Start with the immediate fade rate. A duplicate
 * removes only its own component.
 */
using UnityEngine;

public class TitleManager : SingletonMonoBehaviour<TitleManager>
{
	private void Awake()
	{
		if (this != SingletonMonoBehaviour<TitleManager>.Instance)
		{
			Object.Destroy(this);
			return;
		}
	}

	private void Start()
	{
		SingletonMonoBehaviour<BGMManager>.Instance.PlayBGM("BGM_Title", BGMManager.BGM_FADE_SPEED_RATE_IMMEDIATELY);
	}
}
