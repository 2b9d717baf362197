/*
 * On DestroySelf the object is not destroyed. Instead it unsubscribes from pause events and
 * removes its RotatingBody and Rigidbody2D. Its children and the children of _tanukis lose their
 * colliders. Each of them is then tweened outward along its up axis, with the _tanukis children
 * moving the opposite way.
 */
using UnityEngine;

public class Pulley : DelayDestroy {

  [SerializeField]
  private GameObject _tanukis;

  /// <summary> 自己破棄をオーバーライド </summary>
  protected override void DestroySelf() {
    if(GetComponent<Rigidbody2D>() == null) return;

    GameManager gameManager = SingletonMonoBehaviour<GameManager>.Instance;
    gameManager.OnPause  -= Pause;
    gameManager.OnResume -= Resume;

    DestroyImmediate(GetComponent<RotatingBody>());
    // DestroyImmediate removes the Rigidbody2D at once, so the null check at the top makes any
    // later call return immediately.
    DestroyImmediate(GetComponent<Rigidbody2D>());
    foreach(Transform udon in transform) {
      if(udon.gameObject == _tanukis) continue;

      DestroyImmediate(udon.gameObject.GetComponent<BoxCollider2D>());

      SetPop(udon.gameObject, false);
    }

    foreach(Transform tanuki in _tanukis.transform) {
      DestroyImmediate(tanuki.gameObject.GetComponent<BoxCollider2D>());
      DestroyImmediate(tanuki.gameObject.GetComponent<CircleCollider2D>());

      SetPop(tanuki.gameObject, true);
    }
  }

  private void SetPop(GameObject target, bool isTanuki) {
    const float power = 40f;
    // The target is localPosition plus or minus up, times 40, reached over 10 seconds. For
    // example, a child at (1,0,0) with up (0,1,0) heads to (40,40,0).
    Vector3 popDistance = target.transform.localPosition + target.transform.up;

    if(isTanuki) popDistance = target.transform.localPosition - target.transform.up;

    TweenPosition.Begin(target, 10f, popDistance * power);
  }
}
