/*
 * Scrolls its transform vertically while the mouse is dragged inside a screen rectangle, keeps
 * coasting with decaying speed after release, and clamps local y between TopBorder and
 * UnderBorder. The borders and RangeRect are write-only and stay zero until other code sets them.
 */
using UnityEngine;

public class NGUIScrollView : MonoBehaviour
{
    private const float SCROLL_SPEED_RATE = 100f;
    private const float SCROLL_SPEED_MAX = 3000f;
    private const float DECELERATION_RATE = 0.95f;
    private const float SCROLL_STOP_BORDER = 500f;
    private const float MOVE_Y_MIN = 1f;
    private const float MOVE_Y_RATE = 1f;

    private float _scrollSpeed;

    protected float _topBorder;
    public float TopBorder
    {
        set { _topBorder = value; }
    }

    protected float _underBorder;
    public float UnderBorder
    {
        set { _underBorder = value; }
    }

    protected Rect _rangeRect;
    public Rect RangeRect
    {
        set { _rangeRect = value; }
    }

    protected bool _isTouch;
    protected Vector3 _prevTapPosition = Vector3.zero;

    protected virtual void Update()
    {
        // Input is ignored while a scene fade runs, and coasting speed does not decay meanwhile.
        if (SingletonMonoBehaviour<SceneManager>.Instance.IsFading) return;

        // Leaving the rectangle drops the touch and also halts coasting for that frame, because
        // the return comes before the inertia branch.
        if (!DetectTouchWithinRange(Input.mousePosition))
        {
            _isTouch = false;
            return;
        }

        var temp = transform.localPosition;

        // マウスダウン直後
        if (Input.GetMouseButtonDown(0))
        {
            _scrollSpeed = 0;
            _isTouch = true;
            _prevTapPosition = Input.mousePosition;
        }
        // マウスダウン中、もしくはマウスが離れた直後
        else if (Input.GetMouseButtonUp(0) || Input.GetMouseButton(0))
        {
            if (_isTouch)
            {
                temp = transform.localPosition;
                // Vertical moves under 1 pixel neither move the content nor change the speed.
                if (Mathf.Abs(Input.mousePosition.y - _prevTapPosition.y) >= MOVE_Y_MIN)
                {
                    temp += (Input.mousePosition - _prevTapPosition) * MOVE_Y_RATE;
                    temp.x = transform.localPosition.x;

                    // Example: moving up 10 pixels in a frame gives 1000; from a speed of 0 the
                    // average is 500. The result is clamped to ±3000.
                    float tempSpeed = SCROLL_SPEED_RATE * (Input.mousePosition.y - _prevTapPosition.y);

                    _scrollSpeed = (_scrollSpeed + tempSpeed) * 0.5f;

                    if (_scrollSpeed < 0)
                    {
                        _scrollSpeed = Mathf.Max(_scrollSpeed, -SCROLL_SPEED_MAX);
                    }
                    else
                    {
                        _scrollSpeed = Mathf.Min(_scrollSpeed, SCROLL_SPEED_MAX);
                    }
                }
            }
            if (Input.GetMouseButton(0))
            {
                _prevTapPosition = Input.mousePosition;
                _isTouch = true;
            }
            else
            {
                _isTouch = false;
            }
        }
        // スクロール速度がついている場合
        else if (_scrollSpeed != 0)
        {
            temp.y += Time.deltaTime * _scrollSpeed; // Y座標計算 
            // From 3000 the speed falls below 500, and so stops, after about 35 frames of 0.95
            // decay.
            _scrollSpeed *= DECELERATION_RATE;// スクロール速度を減衰 
            if (Mathf.Abs(_scrollSpeed) < SCROLL_STOP_BORDER)
            {
                _scrollSpeed = 0;/* スクロール速度が小さくなったら停止 */
            }
        }

        // _underBorder is the maximum y and _topBorder the minimum; if they cross, _topBorder wins
        // because it is applied last.
        if (temp.y > _underBorder) temp.y = _underBorder;
        if (temp.y < _topBorder) temp.y = _topBorder;
        transform.localPosition = temp;
    }

    /// <summary>
    /// RangeRect is compared with Input.mousePosition, so it is in screen pixels from the bottom
    /// left; points on the edges count as inside.
    /// </summary>
    private bool DetectTouchWithinRange(Vector3 touchPoint)
    {
        if (touchPoint.x < _rangeRect.x || touchPoint.x > _rangeRect.x + _rangeRect.width)
            return false;

        if (touchPoint.y < _rangeRect.y || touchPoint.y > _rangeRect.y + _rangeRect.height)
            return false;

        return true;
    }
}
