using UnityEngine;

/// <summary>
/// Scene UI singleton; a duplicate destroys its whole GameObject.
/// </summary>
public class CommonUIManager : SingletonMonoBehaviour<CommonUIManager> {
	
	
	// Use this for initialization
	void Awake () {
		if(this != SingletonMonoBehaviour<CommonUIManager>.Instance) {
			Destroy(this.gameObject);
			return;
		}
	}
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
