/*
 * Generic base class for audio singletons that persist across scenes. Each subclass sets the
 * directory path, source count, default volume and loop flag, then calls base Awake. Awake keeps
 * only the singleton instance, makes sure an AudioListener exists, creates that many AudioSources
 * and loads every clip under the Resources path into a dictionary keyed by name. Start reads the
 * saved mute flag and subscribes the virtual SetIsMute to later changes, so subclasses can react
 * to mute toggles.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioManager<T> : SingletonMonoBehaviour<T> where T : MonoBehaviour  {
	protected List<AudioSource> _audioSourceList = new List<AudioSource>();
	protected Dictionary<string,AudioClip> _audoClipDic = new Dictionary<string, AudioClip>();
	protected string _nextAudioName;
	protected bool _isMute;
	/// <summary>
	/// Zero unless a subclass assigns it before base.Awake, in which case no sources are created.
	/// </summary>
	protected int _audioSourceNum;
	protected float _volumeDefult;
	protected bool _isLoop;
	protected string _audioDirectoryPath;
	protected float _pitch = 1f;
	// 複数居たら削除、自分がインスタンスじゃなかったら削除、Audioをロードして格納
	protected virtual void Awake() {
		if(this != SingletonMonoBehaviour<T>.Instance) {
			Destroy(this);
			return;
		}
		DontDestroyOnLoad(gameObject);
		
		if (!gameObject.GetComponent<AudioListener> ()) {
			gameObject.AddComponent<AudioListener> ();
		}
		
		for (int i = 0; i < _audioSourceNum; i++) {
			AudioSource audioSource = gameObject.AddComponent<AudioSource> ();
			audioSource.playOnAwake = false;
			audioSource.volume = _volumeDefult;
			audioSource.loop = _isLoop;
			_audioSourceList.Add(audioSource);
		}
		
		// The foreach below casts each loaded object to AudioClip, so the folder is expected to
		// hold only clips.
		object[] _audioList = Resources.LoadAll (_audioDirectoryPath);
		
		foreach (AudioClip _audio in _audioList) {
			// If two clips share a name, the one loaded later replaces the earlier entry.
			_audoClipDic[_audio.name] = _audio;
		}
	}

	protected virtual void Start(){
		// The subscription keeps _isMute in step after this initial read, and it goes through the
		// overridable SetIsMute.
		_isMute = SingletonMonoBehaviour<SettingDataManager>.Instance.LoadIsMute ();
		SingletonMonoBehaviour<SettingDataManager>.Instance.OnChangeMute += SetIsMute;
	}
	// ミュートの値を保存
	protected virtual void SetIsMute(bool isMute){
		_isMute = isMute;
	}

	public virtual void ChangePitch(float pitch){
		// This is an exact float comparison: repeating the same value skips the loop, and any
		// other value is written to every source.
		if (_pitch == pitch) {
			return;
		}
		_pitch = pitch;
		foreach (AudioSource audioSour in _audioSourceList) {
			audioSour.pitch = pitch;
		}
	}
	protected virtual bool IsBGM(){
		return true;
	}
}
