/*
 * Moves a balloon that carries an udon object and can burst. Init fixes its color, speed, sway
 * line and burst bounds, then hangs the udon from the balloon. It does this with a zero-length
 * DistanceJoint2D on the udon's TopTip and by parenting the udon under the balloon. Each unpaused
 * Update sets the Rigidbody2D velocity and steers x back toward the center past the sway line. It
 * may then burst the balloon: detach the udon, hide the image, spawn the colored burst and call
 * DestroySelf 0.07 s later. With no udon attached, the velocity is held at zero.
 */
using UnityEngine;

public class Ballon : PausingObject
{
    #region Constant

    /// <summary>
    /// Each frame past the sway line moves x velocity by this fraction of |velocity.x|, e.g. |vx| =
    /// 2 changes it by 0.02 per frame, so going from +2 to -2 takes 200 frames.
    /// </summary>
    private const float CROSS_CUT_SPEED_RATE = 0.01f;

    #endregion

    #region SerializeField

    [SerializeField]
    private SpriteRenderer _ballonImage;

    [SerializeField]
    private Sprite _orengeBallonSprite;

    [SerializeField]
    private Sprite _purpleBallonSprite;

    [SerializeField]
    private Sprite _yellowBallonSprite;

    [SerializeField]
    private GameObject _orengeBurst;

    [SerializeField]
    private GameObject _purpleBurst;

    [SerializeField]
    private GameObject _yellowBurst;

    #endregion

    #region Variable

    private BallonColor _color;

    private Vector2 _velocity;

    private Vector2 _currentVelocity;

    private float _crosscutLine;

    private Vector2 _burstBorder;

    private GameObject _udon;

    #endregion

    #region Function

    public void Init(GameObject udon, BallonColor color, Vector2 velocity, float crosscutLine, Vector2 burstBorder)
    {
        _udon = udon;
        _color = color;
        _velocity = velocity;
        _crosscutLine = crosscutLine;
        _burstBorder = burstBorder;

        _currentVelocity = _velocity;

        // Redraws while the draw lands on RandomColor, so the balloon always ends with a concrete
        // color.
        while (_color == BallonColor.RandomColor)
        {
            _color = TypeData.NoToType<BallonColor>(Random.Range(0, TypeData.GetTypeNum<BallonColor>()));
        }

        if (_color == BallonColor.Orenge)
        {
            _ballonImage.sprite = _orengeBallonSprite;
        }
        else if (_color == BallonColor.Purple)
        {
            _ballonImage.sprite = _purpleBallonSprite;
        }
        else if (_color == BallonColor.Yellow)
        {
            _ballonImage.sprite = _yellowBallonSprite;
        }

        // Must come after _udon is assigned above, since SetUdon reads its TopTip.
        SetUdon();
    }

    private void Update()
    {
        // Both while paused and after DisconnectUdon has cleared _udon, the body is held still.
        if (_isPausing || (_udon == null))
        {
            gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            return;
        }

        AdjusteVelocity(transform.position.x);

        gameObject.GetComponent<Rigidbody2D>().velocity = _currentVelocity;

        // A y border of float.MaxValue turns bursting off for this balloon.
        if (_burstBorder.y != float.MaxValue)
        {
            BurstIfNeeded();
        }
    }

    /// <summary>
    /// Right of +crosscutLine x velocity drops toward -|vx|, left of -crosscutLine it rises toward
    /// +|vx|, and between the lines it keeps its value, so the balloon sways back and forth across
    /// the center.
    /// </summary>
    private void AdjusteVelocity(float posX)
    {
        if (posX > _crosscutLine)
        {
            _currentVelocity.x -= Mathf.Abs(_velocity.x) * CROSS_CUT_SPEED_RATE;
            if (_currentVelocity.x < -Mathf.Abs(_velocity.x))
            {
                _currentVelocity.x = -Mathf.Abs(_velocity.x);
            }
        }
        else if (posX < -_crosscutLine)
        {
            _currentVelocity.x += Mathf.Abs(_velocity.x) * CROSS_CUT_SPEED_RATE;
            if (_currentVelocity.x > Mathf.Abs(_velocity.x))
            {
                _currentVelocity.x = Mathf.Abs(_velocity.x);
            }
        }
    }

    /// <summary>
    /// Moves the balloon onto the tip, then joins the tip to the balloon's body at zero distance,
    /// so the tip is pulled along; the udon is reparented keeping its world pose.
    /// </summary>
    private void SetUdon()
    {
        GameObject top = _udon.GetComponent<Udon>().TopTip;
        transform.position = top.transform.position;
        DistanceJoint2D distance = top.AddComponent<DistanceJoint2D>();
        distance.connectedBody = GetComponent<Rigidbody2D>();
        distance.autoConfigureDistance = false;
        distance.distance = 0f;
        _udon.transform.SetParent(transform, true);
    }

    private void BurstIfNeeded()
    {
        // Bursts only when x is within [-border.x, border.x] and y is at or above border.y.
        if ((transform.position.x < -_burstBorder.x) || (transform.position.x > _burstBorder.x))
        {
            return;
        }

        if (transform.position.y < _burstBorder.y)
        {
            return;
        }

        DisconnectUdon();
        _ballonImage.enabled = false;
        // Orange is the fallback prefab for any color other than Purple or Yellow.
        GameObject burstPrefab = _orengeBurst;
        if (_color == BallonColor.Purple)
        {
            burstPrefab = _purpleBurst;
        }
        else if (_color == BallonColor.Yellow)
        {
            burstPrefab = _yellowBurst;
        }

        GameObject burst = Instantiate(burstPrefab);
        burst.transform.SetParent(gameObject.transform, true);
        burst.transform.position = _ballonImage.transform.position;
        burst.SetActive(true);

        // DisconnectUdon above cleared _udon, so later Updates return early and this branch cannot
        // run again.
        StartCoroutine(this.DelayMethod(0.07f, () =>
        {
            DestroySelf();
        }));
    }

    public void HideImage()
    {
        _ballonImage.enabled = false;
    }

    /// <summary>
    /// Needs _udon set; removes the joint, hands the udon back to the balloon's parent in the same
    /// world pose, and leaves the balloon stopped by Update.
    /// </summary>
    public void DisconnectUdon()
    {
        Destroy(_udon.GetComponent<Udon>().TopTip.GetComponent<DistanceJoint2D>());
        _udon.transform.SetParent(transform.parent, true);
        _udon = null;
    }

    #endregion
}
