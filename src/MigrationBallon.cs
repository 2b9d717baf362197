/*
 * Gives its body a small random starting velocity, each axis between -0.1 and 0.1. While in
 * contact with an object tagged Udon, it zeroes that object's velocity on every contact step.
 */
using UnityEngine;
public class MigrationBallon : MonoBehaviour {

  void Awake() {
    var v  = .1f;
    gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-v, v), Random.Range(-v, v));
  }

  void OnCollisionStay2D(Collision2D collision2D) {
    if(collision2D.gameObject.tag != "Udon") return;

    // うどんが反射しないように止める
    collision2D.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
  }
}
