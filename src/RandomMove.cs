/*
 * Glides the object between random points in a box around its start, waiting between moves and
 * skipping updates while paused.
 */
using UnityEngine;

public class RandomMove : PausingObject 
{
	Rigidbody2D _rigidbody2D;

	[SerializeField] float _moveTime;
	float _moveLimit;
	[SerializeField] float _waitTime;
	float _waitLimit;
	[SerializeField] Vector2 _moveBorderMin;
	[SerializeField] Vector2 _moveBorderMax;
	[SerializeField] EventDelegate _onMoveEnd;
	Vector3 _nextPoint;
	Vector3 _previousPoint;
	Vector3 _initialPostion;

	void Awake()
	{
		_rigidbody2D = gameObject.GetComponent<Rigidbody2D>();
		_initialPostion = transform.position;
		SetNextPoint();
		// A zero wait makes the first move begin on the first unpaused frame.
		_waitLimit = 0f;
	}

	/// <summary>
	/// Each target is offset from the initial position, so the object never drifts past the box
	/// around its start.
	/// </summary>
	void SetNextPoint()
	{
		_previousPoint = transform.position;
		_nextPoint = _initialPostion;
		_nextPoint.x += Random.Range(_moveBorderMin.x, _moveBorderMax.x);
		_nextPoint.y += Random.Range(_moveBorderMin.y, _moveBorderMax.y);
		_moveLimit = _moveTime;
	}

	void Update()
	{
		if (_isPausing) return;

		_waitLimit -= Time.deltaTime;
		if (_waitLimit > 0f)	return;

		// Clamping at zero lets the exact comparison below detect the end of the move.
		_moveLimit = Mathf.Max(0f, _moveLimit - Time.deltaTime);
		float rate = _moveLimit / _moveTime;
		// With _moveTime 2, after 0.5 s the rate is 0.75, giving 75% of the previous point plus
		// 25% of the next.
		Vector3 position = (rate) * _previousPoint + (1f - rate) * _nextPoint;
		if (_rigidbody2D == null)
		{
			transform.position = position;
		}
		else
		{
			// MovePosition is used when a Rigidbody2D exists so that physics moves the body
			// instead of the transform being set.
			_rigidbody2D.MovePosition(position);
		}

		if (_moveLimit == 0f)
		{
			_onMoveEnd.Execute();
			SetNextPoint();
			_waitLimit = _waitTime;
		}
	}
}
