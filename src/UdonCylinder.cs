/*
 * Pushes a physics body with drag deltas from FallThroughCatcher, and each frame clamps its y to
 * between 1 unit below and 0.5 above its starting height.
 */
using UnityEngine;

public class UdonCylinder : MonoBehaviour {
	const float UPPER_LIMIT = 0.5f;
	const float LOWER_LIMIT = -1f;
	const float MOVE_SPEED = 250f;
	Rigidbody2D _rigidbody2D;
	float _initialPosY;
	void Start () {
		_rigidbody2D = GetComponent<Rigidbody2D> ();
		_initialPosY = transform.position.y;
		SingletonMonoBehaviour<FallThroughCatcher>.Instance.onDrag += OnDrag;
	}

	void Update () {
		transform.setPositionY (Mathf.Clamp(transform.position.y,_initialPosY + LOWER_LIMIT,_initialPosY + UPPER_LIMIT));
	}
	void OnDrag(Vector2 delta){
		// Scaling by mass makes the acceleration delta × 250 whatever the body's mass.
		_rigidbody2D.AddForce (delta * _rigidbody2D.mass * MOVE_SPEED);
	}
}
