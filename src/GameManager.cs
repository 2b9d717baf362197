/*
 * Runs one play session in a stage scene. _isPlayingGame gates everything. GameStart sets it,
 * additively loading the stage when in the shared "Game" scene. Pause and GameEnd act only while
 * it is set. Pause and Resume raise events that noodles use to freeze their physics. GameEnd fades
 * the music, plays a success or miss sound, then after a delay stores the result and fades to the
 * Result scene.
 */
using UnityEngine;

public class GameManager : SingletonMonoBehaviour<GameManager> {
	bool _isPlayingGame;
	/// <summary>
	/// Both events start with an empty handler, so invoking them needs no null check.
	/// </summary>
	public event System.Action OnPause = () => {};
	public event System.Action OnResume = () => {};

	[SerializeField]
	GameObject _gameOverLine;
	[SerializeField]
	GameObject _confettiEffect;
	/// <summary>
	/// 今プレイ中？
	/// </summary>
	/// <value><c>true</c> if this instance is playing game; otherwise, <c>false</c>.</value>
	public bool IsPlayingGame{
		get{
			return _isPlayingGame;
		}
	}

	void Awake () {
		if (this != SingletonMonoBehaviour<GameManager>.Instance) {
			Destroy (gameObject);
			return;
		}
		_confettiEffect.SetActive (false);
		_isPlayingGame = false;
	}

	void Start () {
		SingletonMonoBehaviour<CacheManager>.Instance.IsClear = false;
		// ステージのシーンを直接開いた時はシーン名からステージ番号を取得
		if (Application.loadedLevelName != "Game") {
			// Substring(5) drops the first five characters, so for example "Stage12" becomes 12.
			SingletonMonoBehaviour<CacheManager>.Instance.StageNo = int.Parse (Application.loadedLevelName.Substring (5));
		}

		SingletonMonoBehaviour<GameUIManager>.Instance.SetStageNoLabel (SingletonMonoBehaviour<CacheManager>.Instance.StageNo);
		SingletonMonoBehaviour<BGMManager>.Instance.PlayBGM ("BGM_InGame", BGMManager.BGM_FADE_SPEED_RATE_IMMEDIATELY);
		// Stage 40 is the only stage that hides the game-over line.
		_gameOverLine.SetActive(SingletonMonoBehaviour<CacheManager>.Instance.StageNo != 40);
	}

	void OnApplicationPause(bool pauseStatus ){
		// When the OS pauses the app during play, the pause panel opens.
		if (pauseStatus &&_isPlayingGame) {
			Pause();
		}
	}
	// 一旦停止
	public void Pause(){
		if (!_isPlayingGame) {
			return;
		}
		_isPlayingGame = false;
		SingletonMonoBehaviour<GameUIManager>.Instance.PausePanel.SetActive (true);
		SingletonMonoBehaviour<AdManager>.Instance.UpdatePauseAd(true);

		OnPause ();
	}
	// 再開
	public void Resume(){
		// Unlike Pause, this has no state check and sets play on unconditionally.
		_isPlayingGame = true;
		SingletonMonoBehaviour<GameUIManager>.Instance.PausePanel.SetActive (false);
		SingletonMonoBehaviour<AdManager>.Instance.UpdatePauseAd(false);

		OnResume ();
	}

	// ゲーム開始
	public void GameStart(){
		if (Application.loadedLevelName == "Game") {
			Application.LoadLevelAdditive ("Stage" + SingletonMonoBehaviour<CacheManager>.Instance.StageNo.ToString ());
		}
		_isPlayingGame = true;
	}

	// ゲーム終了、isClearはクリアしたかどうか
	public void GameEnd(bool isClear){
		if (!_isPlayingGame) {
			return;
		}
		// The flag is cleared first, so a later goal or game-over report in the same run returns
		// early and only one result is produced.
		_isPlayingGame = false;
		SingletonMonoBehaviour<GameUIManager>.Instance.PausePanel.SetActive (false);
		SingletonMonoBehaviour<AdManager>.Instance.UpdatePauseAd(false);

		SingletonMonoBehaviour<BGMManager>.Instance.FadeOutBGM (BGMManager.BGM_FADE_SPEED_RATE_HIGH);

		// リザルトへ遷移する時間
		var delay = BGMManager.BGM_FADE_SPEED_RATE_HIGH;

		if (isClear) {
			SingletonMonoBehaviour<SEManager>.Instance.PlaySE ("SE_Success");
			_confettiEffect.SetActive (true);
			var clearDelay = 0.5f;
			StartCoroutine(this.DelayMethod(clearDelay,()=>{
				SingletonMonoBehaviour<SEManager>.Instance.PlaySE("SE_Clear");
			}));
			// A clear waits 0.5 + 2.5 = 3.0 s, which leaves room for the second sound at 0.5 s.
			delay = 2.5f + clearDelay;
		} else {
			SingletonMonoBehaviour<SEManager>.Instance.PlaySE ("SE_Miss");
		}
		
		StartCoroutine (this.DelayMethod (delay, () => {
			// IsClear is written only when the transition fires, and the result scene reads it on
			// start.
			SingletonMonoBehaviour<CacheManager>.Instance.IsClear = isClear;
			SingletonMonoBehaviour<SceneManager>.Instance.MoveSceneFade ("Result");
		}));
	}
}
