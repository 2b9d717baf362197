/*
 * Base for objects that follow the GameManager's pause and resume events by toggling _isPausing.
 * It subscribes in Start and unsubscribes in DestroySelf just before destroying the GameObject.
 * Subclasses that override either method must keep this subscribe and unsubscribe pairing.
 */
using UnityEngine;
public class PausingObject : MonoBehaviour {

  protected bool _isPausing = false;

  // Use this for initialization
  protected virtual void Start() {
    GameManager gameManager = SingletonMonoBehaviour<GameManager>.Instance;
    gameManager.OnPause  += Pause;
    gameManager.OnResume += Resume;
  }

  protected virtual void Pause() {
    _isPausing = true;
  }
  protected virtual void Resume() {
    _isPausing = false;
  }

  protected virtual void DestroySelf() {
    GameManager gameManager = SingletonMonoBehaviour<GameManager>.Instance;
    gameManager.OnPause  -= Pause;
    gameManager.OnResume -= Resume;

    Destroy(gameObject);
  }
}
