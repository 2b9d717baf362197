/*
 * Sets its Rigidbody2D angular velocity to _angularVelocity every frame, or to zero while paused.
 * Subclasses change the motion by overriding UpdateRotation.
 */
using UnityEngine;

public class RotatingBody : PausingObject {

  [SerializeField]
  protected float _angularVelocity;

  protected virtual void Update() {
    if(_isPausing) {
      gameObject.GetComponent<Rigidbody2D>().angularVelocity = 0;
      return;
    }

    UpdateRotation();
  }
  protected virtual void UpdateRotation() {
    gameObject.GetComponent<Rigidbody2D>().angularVelocity = _angularVelocity;
  }
}
