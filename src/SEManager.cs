/*
 * Plays sound effects from a pool of 30 non-looping sources. PlaySE validates the name and plays
 * either at once or after a coroutine delay. At play time PlayDelaySE checks mute and takes the
 * first idle source, so a sound is dropped when all 30 are busy.
 */
using UnityEngine;

public class SEManager : AudioManager<SEManager> {
	// Use this for initialization
	
	protected override void Awake () {
		_audioDirectoryPath = "Audio/SE";
		_audioSourceNum = 30;
		_volumeDefult = 1.0f;
		_isLoop = false;
		base.Awake ();
	}
	
	public void PlaySE(string seName,float delay = 0,float pitch = 1){
		if (string.IsNullOrEmpty(seName)) {
			Debug.Log ("SE名空です。");
			return;
		}
		
		if (!(_audoClipDic.ContainsKey(seName))) {
			Debug.Log (seName + "という名前のSEがありません");
			return;
		}
		
		if (delay == 0f) {
			PlayDelaySE(seName,pitch);
		}
		else{
			// Mute is checked after the delay, so an effect scheduled before muting does not play.
			StartCoroutine(this.DelayMethod<string,float>(delay, PlayDelaySE,seName,pitch)); 
		}
	}
	
	void PlayDelaySE(string seName,float pitch){
		if (_isMute) {
			return;
		}
		foreach (AudioSource source in _audioSourceList) {
			if (source.isPlaying) {
				continue;
			}
			Play(source,pitch,seName);
			break;
		}
	}

	void Play(AudioSource seSource,float pitch,string seName){
		// Pitch is set on every play, which overrides any value set through ChangePitch.
		seSource.pitch = pitch;
		seSource.clip = _audoClipDic [seName];
		seSource.Play ();
	}
	// 指定のSEを停止
	public void StopSE(string seName){
		// Every source holding the named clip is stopped, including more than one copy.
		foreach(var source in _audioSourceList){
			if(!source.clip){
				continue;
			}
			if(source.clip.name == seName){
				Debug.Log("stop");
				source.Stop();
			}
		}
	}
	protected override bool IsBGM ()
	{
		return false;
	}
}
