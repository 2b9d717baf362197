/*
 * Persistent singleton that runs fade transitions between scenes. MoveSceneFade records the target
 * and current scene names, starts the fade-out and raises OnFadeOut. FadeOutEnd then loads the
 * target, frees unused assets, forces a collection, starts the fade-in and raises OnFadeIN.
 * _isFading blocks new requests from the start of a fade until FadeOutEnd runs.
 */
using UnityEngine;

public class SceneManager : SingletonMonoBehaviour<SceneManager> {
	
	bool _isFading;
	string _afterSceneName;
	string _beforeSceneName;
	public event System.Action OnFadeOut = () => {};
	public event System.Action OnFadeIN = () => {};
	public bool IsFading{
		get{
			return _isFading;
		}
	}
	public string BeforeSceneName{
		get{
			return _beforeSceneName;
		}
	}
	void Awake() {
		if(this != SingletonMonoBehaviour<SceneManager>.Instance) {
			Destroy(this);
			return;
		}

		DontDestroyOnLoad (gameObject);
	}
	public void MoveSceneFade(string setSceneName) {
		// A second request during a fade, such as a double tap, is dropped.
		if (_isFading) {
			return;
		}
		_isFading = true;
		_afterSceneName = setSceneName;
		// BeforeSceneName lets the next scene tell where it came from.
		_beforeSceneName = Application.loadedLevelName;
		GetComponent<FadeTransition> ().FadeOut ();
		OnFadeOut ();
	}

	public void FadeOutEnd(){
		// This returns early unless a fade was started through MoveSceneFade.
		if (!_isFading) {
			return;
		}
		
		Application.LoadLevel (_afterSceneName);
		Resources.UnloadUnusedAssets ();
		System.GC.Collect ();
		_isFading = false;
		GetComponent<FadeTransition> ().FadeIn ();
		OnFadeIN();
	}
}
