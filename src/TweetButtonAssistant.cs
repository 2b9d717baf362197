/*
 * Button that adds a share for its serialized location on click, after the base Awake has added
 * the click sound.
 */
using UnityEngine;

public class TweetButtonAssistant : UIButtonAssistant
{
	[SerializeField]
	private ShareLocation _location;

	protected override void Awake()
	{
		base.Awake();
		EventDelegate.Add(GetComponent<UIButton>().onClick, Tweet);
	}

	private void Tweet()
	{
		SingletonMonoBehaviour<ShareManager>.Instance.Tweet(_location);
	}
}
