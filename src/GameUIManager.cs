/*
 * Scene singleton that exposes the pause panel and help object to other managers and shows the
 * stage number.
 */
using UnityEngine;

public class GameUIManager : SingletonMonoBehaviour<GameUIManager> {
	[SerializeField]
	GameObject _pausePanel;
	[SerializeField]
	UILabel _stageNoLabel;
	[SerializeField]
	GameHelp _help;

	public GameObject PausePanel{
		get{
			return _pausePanel;
		}
	}

	public GameHelp Help{
		get{
			return _help;
		}
	}
	
	void Awake () {
		if (this != SingletonMonoBehaviour<GameUIManager>.Instance) {
			Destroy (gameObject);
			return;
		}
	}
	public void SetStageNoLabel(int stageNo){
		// "D2" pads to two digits, so stage 7 shows "レベル 07".
		_stageNoLabel.text = "レベル " + stageNo.ToString("D2");
	}
}
