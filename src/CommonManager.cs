/*
 * Keeps one copy of itself across scenes, and on first load resets the time scale to normal and
 * caps the frame rate at 60.
 */
using UnityEngine;

public class CommonManager : SingletonMonoBehaviour<CommonManager> {
	
	// Use this for initialization
	void Awake () {
		if(GameObject.FindGameObjectsWithTag(this.gameObject.tag).Length > 1) {
			//同ゲームオブジェクトが複数生成された場合は先に行われた破壊処理がキャンセルされるので、Awake()内ですぐ破壊する
			DestroyImmediate(this.gameObject);
			return;
		}
		if(this != SingletonMonoBehaviour<CommonManager>.Instance) {
			DestroyImmediate(this);
			return;
		}
		
		DontDestroyOnLoad(gameObject);
		Time.timeScale = 1.0f;
		Application.targetFrameRate = 60;
	}

}
