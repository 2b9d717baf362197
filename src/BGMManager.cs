/*
 * Plays looping music on a single source. PlayBGM records the requested track. It then either
 * starts the track at once, when nothing is playing or the immediate rate is passed, or stores it
 * as the next track and starts a fade-out. Update lowers the volume each frame while fading. When
 * the volume reaches zero, it stops the source and starts the stored track. Mute changes arrive
 * through the overridden SetIsMute, which stops playback or restarts the last requested track.
 */
using UnityEngine;

public class BGMManager : AudioManager<BGMManager> {
	/// <summary>
	/// PlayBGM treats exactly this value as "switch without fading". If fed to Update, it would
	/// drain the 0.5 volume in 0.05 s.
	/// </summary>
	public const float BGM_FADE_SPEED_RATE_IMMEDIATELY = 10f;//直ぐにフェードアウト
	public const float BGM_FADE_SPEED_RATE_HIGH = 0.9f;//速くフェードアウト
	public const float BGM_FADE_SPEED_RATE_LOW = 0.3f;//ゆっくりフェードアウト
	string _lastBGMName = string.Empty;
	float _bgmFadeSpeedRate = BGM_FADE_SPEED_RATE_HIGH;
	bool _isFadeOut;
	
	// ディレクトリ、個数、初期音量、ループ再生を設定してから基底のAwakeを呼ぶ
	protected override void Awake () {
		_audioDirectoryPath = "Audio/BGM";
		_audioSourceNum = 1;
		_volumeDefult = 0.5f;
		_isLoop = true;
		base.Awake();
	}
	void Update(){
		if (_isFadeOut) {
			// The volume falls by rate × seconds. From 0.5, the HIGH rate of 0.9 takes about 0.56
			// s and the LOW rate of 0.3 about 1.67 s.
			_audioSourceList [0].volume -= Time.deltaTime * _bgmFadeSpeedRate;
			if (_audioSourceList [0].volume <= 0f) {
				StopBGM();  
				if(!string.IsNullOrEmpty(_nextAudioName)){
					// StopBGM has just stopped the source, so this call takes the immediate branch
					// and clears _nextAudioName.
					PlayBGM(_nextAudioName,BGM_FADE_SPEED_RATE_HIGH);
				}
			}
		}
	}
	public void ChangeLoop(bool isLoop){
		_audioSourceList [0].loop = isLoop;
	}
	
	public void PlayBGM(string bgmName,float fadeSpeedRate = BGM_FADE_SPEED_RATE_HIGH){
		if (string.IsNullOrEmpty(bgmName)) {
			Debug.Log ("BGM名空です。");
			return;
		}
		if (!(_audoClipDic.ContainsKey(bgmName))) {
			Debug.Log (bgmName + "という名前のBGMがありません");
			return;
		}
		// The name is stored before the mute check, so unmuting can start a track that was
		// requested while muted.
		_lastBGMName = bgmName;
		if (_isMute) {
			return;
		}
		// Asking for the track that is already playing does nothing, unless it is fading out.
		if(_audioSourceList [0].isPlaying && _audioSourceList[0].clip.name == bgmName && !_isFadeOut){
			return;
		}

		// For example, the first request in a session finds nothing playing and starts without a
		// fade.
		if (!_audioSourceList[0].isPlaying||fadeSpeedRate == BGM_FADE_SPEED_RATE_IMMEDIATELY) {
			_isFadeOut = false;
			_audioSourceList [0].volume = _volumeDefult;
			_nextAudioName = string.Empty;
			_audioSourceList [0].clip = _audoClipDic [bgmName];
			_audioSourceList [0].Play ();
		}    
		else{
			// 次のBGMを覚えておく
			_nextAudioName = bgmName;
			// Each request made during a fade overwrites the stored name, so only the latest one
			// plays when the fade ends.
			FadeOutBGM(fadeSpeedRate);
		}
	}
	public void StopBGM(){
		_audioSourceList [0].Stop ();//待機状態に
		// The default volume is restored so the next Play after a fade is audible.
		_audioSourceList [0].volume = _volumeDefult;
		_isFadeOut = false;
	}
	
	public void FadeOutBGM(float fadeSpeedRate = BGM_FADE_SPEED_RATE_LOW){
		_bgmFadeSpeedRate = fadeSpeedRate;
		// When _nextAudioName is empty, the fade ends in silence and nothing follows.
		_isFadeOut = true;
	}
	protected override void SetIsMute (bool isMute)
	{
		base.SetIsMute (isMute);
		// ミュートなら停止、ミュート解除なら再生
		if (isMute) {
			StopBGM ();
		} else {
			// The mute path left the source stopped, so the track restarts immediately. If no
			// track was ever requested, PlayBGM only logs and returns.
			PlayBGM (_lastBGMName);
		}
	}
	protected override bool IsBGM ()
	{
		return true;
	}
}
