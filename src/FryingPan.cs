/*
 * Moves its body through two states from FixedUpdate. Shake slides it left and right around its
 * starting position. Drop, entered through DestroySelf, holds the body at that position and spins
 * it. When its z angle enters the 90 to 180 band, rotationZ(90) is applied, the spin is stopped
 * and the stopped collider is enabled. The moving collider stays on from Awake until DestroySelf.
 * Pausing only halts the state update; velocity is still cleared on every step.
 */
using UnityEngine;

public class FryingPan : DelayDestroy {

  /// <summary> 状態 </summary>
  private enum State {
    /// <summary> 左右に振る </summary>
    Shake = 0,
    /// <summary> 落とす </summary>
    Drop
  }
  private Rigidbody2D _rigidbody2D;
  /// <summary> 動いてるときの判定 </summary>
  [SerializeField]
  private PolygonCollider2D _colliderInMoving;
  /// <summary> 止まってるときの判定 </summary>
  [SerializeField]
  private PolygonCollider2D _colliderInStoped;
  /// <summary> 状態 </summary>
  private State _state;
  /// <summary> 初期位置 </summary>
  private Vector3 _initialPostion;
  /// <summary> 移動距離 </summary>
  [SerializeField]
  private float _moveDistance;
  /// <summary> 移動速度 </summary>
  [SerializeField]
  private float _moveSpeed;
  /// <summary> 落下速度 </summary>
  [SerializeField]
  private float _dropSpeed;
  private Vector2 _velocityLast;

  protected override void Awake() {
    base.Awake();

    _rigidbody2D          = GetComponent<Rigidbody2D>();
    _initialPostion       = transform.position;
    // Horizontal velocity is speed times mass and starts leftward; for example, speed 2 and mass 3
    // give (-6, 0).
    _velocityLast         = new Vector2(-_moveSpeed * _rigidbody2D.mass, 0);

    _colliderInMoving.enabled = true;
    _colliderInStoped.enabled = false;
  }

  void FixedUpdate() {
    // フタは回転しない
    _rigidbody2D.velocity        = Vector2.zero;
    // Because both velocities are cleared first, each state must set any motion it wants on this
    // step, and a paused body stays at rest.
    _rigidbody2D.angularVelocity = 0;

    if(_isPausing) return;

    switch(_state) {
      case State.Shake : Shake(); break;
      case State.Drop  : Drop();  break;
    }
  }

  private void Shake() {
    Vector2 velocity = _velocityLast;

    // Direction flips only when the offset from the start passes the distance on the side
    // currently being travelled. For example, with distance 1 while moving right, reaching
    // start+1.01 turns the motion leftward. Checking the sign before each bound keeps the second
    // test from flipping it back on the same step.
    if(velocity.x > 0) {
      if(transform.position.x - _initialPostion.x > _moveDistance) {
        velocity.x = -_moveSpeed * _rigidbody2D.mass;
      }
    }
    if(velocity.x < 0) {
      if(transform.position.x - _initialPostion.x < -_moveDistance) {
        velocity.x = _moveSpeed * _rigidbody2D.mass;
      }
    }
    _rigidbody2D.velocity = velocity;
    // Stored because velocity is cleared at the start of every FixedUpdate, so the direction has
    // to be carried over here.
    _velocityLast         = velocity;
  }



  private void Drop() {
    // 真下に落とす
    transform.position = _initialPostion;
    // Angular velocity is set again on each step, since FixedUpdate zeroes it, until the angle
    // check below stops it.
    _rigidbody2D.angularVelocity = _dropSpeed;

    float z = transform.rotation.eulerAngles.z;
    // eulerAngles.z is reported in 0..360, so any angle from 90 up to just under 180 ends the
    // spin, even when a step overshoots 90.
    if(z < 180 && z >= 90) {
      transform.rotationZ(90);
      _rigidbody2D.angularVelocity = 0;

      _colliderInStoped.enabled = true;
    }
  }

  /// <summary> 自己破棄をオーバーライド </summary>
  protected override void DestroySelf() {
    _state                       = State.Drop;
    // Position is frozen on both axes, and freezeRotation = false then clears the rotation flag,
    // so only spin remains free.
    _rigidbody2D.constraints     = RigidbodyConstraints2D.FreezeRotation | RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY;
    _rigidbody2D.freezeRotation  = false;

    _colliderInMoving.enabled = false;
  }


}
