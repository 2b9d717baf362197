/*
 * Drives one cup around a circle of _radius about _centerPoint, then tips it over. The first
 * _waitTime seconds keep it still. For a random _moveTime it steps clockwise by MovePosition with
 * rotation frozen. It then freezes position and spins at _angularVelocity until its z angle falls
 * in (90, 180]. At that point it snaps to 180° and turns kinematic.
 */
using UnityEngine;

public class Cup : RotatingBody
{
    #region SerializeField

    [SerializeField]
    private float _waitTime;

    [SerializeField]
    private float _moveSpeed;

    [SerializeField]
    private float _moveTimeMin;

    [SerializeField]
    private float _moveTimeMax;

    private float _moveTime;

    [SerializeField]
    private Vector2 _centerPoint;

    [SerializeField]
    private float _radius;

    #endregion

    #region Variable

    /// <summary>
    /// 90° places the cup straight above the center: (cx, cy + radius).
    /// </summary>
    private float _angle = 90f;

    #endregion

    #region Function

    private void Awake()
    {
        _moveTime = Random.Range(_moveTimeMin, _moveTimeMax);

        Move(_angle);
        // Rotation stays frozen while it circles; Rotate later swaps this for FreezePosition.
        gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
    }

    protected override void Update()
    {
        if (_isPausing)
        {
            // While paused velocity is cleared before the base update runs.
            gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        }

        base.Update();
    }

    protected override void UpdateRotation()
    {
        // Clears whatever physics added so only MovePosition and Rotate decide the motion.
        gameObject.GetComponent<Rigidbody2D>().angularVelocity = 0f;
        gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;

        _waitTime -= Time.deltaTime;
        if (_waitTime > 0f)
        {
            return;
        }

        _moveTime -= Time.deltaTime;
        if (_moveTime > 0f)
        {
            // Angle falls, so the path runs clockwise; a _moveSpeed of 90 covers a quarter circle
            // per second.
            _angle -= Time.deltaTime * _moveSpeed;
            // Keeps the angle within [0, 360).
            if (_angle < 0f)
            {
                _angle += 360f;
            }

            Move(_angle);
        }
        else
        {
            Rotate();
        }
    }

    private void Move(float angle)
    {
        Vector2 nextPoint = _centerPoint;
        angle = angle * Mathf.Deg2Rad;
        nextPoint.x += _radius * Mathf.Cos(angle);
        nextPoint.y += _radius * Mathf.Sin(angle);
        gameObject.GetComponent<Rigidbody2D>().MovePosition(nextPoint);
    }

    private void Rotate()
    {
        float z = transform.rotation.eulerAngles.z;
        gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePosition;

        // Called every frame once moving ends; until z is in (90, 180] it keeps spinning, then it
        // is pinned upside down at 180° and made kinematic.
        if (z <= 180f && z > 90f)
        {
            transform.rotationZ(180f);
            gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
        }
        else
        {
            gameObject.GetComponent<Rigidbody2D>().angularVelocity = _angularVelocity;
        }
    }

    protected virtual void OnDrawGizmos()
    {
        Gizmos.color = new Color(1f, 1f, 0f, 0.5f);
        Gizmos.DrawWireSphere(_centerPoint, 0.3f);

        Gizmos.color = new Color(1f, 0f, 0f, 0.5f);
        int sliceNum = 12;
        // Despite the name this is in degrees: 12 slices of 30°, starting from the top like the
        // cup's start angle, with the last point joined back to the first.
        float radianPerSlice = 360f / sliceNum;
        Vector3 startPoint = Vector3.zero;
        Vector3 prevPoint = Vector3.zero;
        for (int i = 0; i < sliceNum; i++)
        {
            Vector3 nextPoint = _centerPoint;
            float angle = (90f - radianPerSlice * i) * Mathf.Deg2Rad;
            nextPoint.x += _radius * Mathf.Cos(angle);
            nextPoint.y += _radius * Mathf.Sin(angle);

            if (i == 0)
            {
                startPoint = nextPoint;
            }
            else
            {
                Gizmos.DrawLine(prevPoint, nextPoint);
            }

            if (i == sliceNum - 1)
            {
                Gizmos.DrawLine(nextPoint, startPoint);
            }

            prevPoint = nextPoint;
        }
    }

    #endregion
}
