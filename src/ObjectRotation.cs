using UnityEngine;

/// <summary>
/// 3Dのオブジェクトの回転処理
/// </summary>
public class ObjectRotation : MonoBehaviour
{
    protected const float ROTATION_SPEED_RATE = 30f;
    /// <summary>
    /// Idle spin of -25 degrees per second around y.
    /// </summary>
    protected static readonly Vector3 AUTO_ROTAION_SPEED = new Vector3(0f, -25f, 0f);

    protected Vector3 _rotationSpeed = AUTO_ROTAION_SPEED;
    protected GameObject _target;
    protected Vector3 _touchStartPoint;

    /// <summary>
    /// 初期化
    /// </summary>
    public virtual void Init()
    {
        _rotationSpeed = AUTO_ROTAION_SPEED;
    }

    /// <summary>
    /// ターゲットを入手
    /// </summary>
    protected virtual void GetTarget()
    {
        _target = gameObject;
    }

    /// <summary>
    /// 更新時回転
    /// </summary>
    protected virtual void Update()
    {
        // ターゲットの値を取得
        if (_target == null)
        {
            GetTarget();
        }

        // 回転
        _target.transform.Rotate(_rotationSpeed * Time.deltaTime);
    }

    /// <summary>
    /// 有効なタッチか
    /// </summary>
    /// <returns><c>true</c>, if enabled touch was ised, <c>false</c> otherwise.</returns>
    protected virtual bool isEnabledTouch()
    {
        // Subclasses override this to ignore touches.
        return true;
    }

    /// <summary>
    /// 押されたとき、離されたときのレスポンス
    /// </summary>
    /// <param name="isDown">If set to <c>true</c> is down.</param>
	protected virtual void OnPress(bool isDown)
    {
        if (!isEnabledTouch()) return;

        if (isDown)
        {
            // Pressing stops the spin. Only Init or a drag sets a new speed.
            _rotationSpeed = Vector3.zero;
        }
    }

    /// <summary>
    /// ドラッグ時のレスポンス
    /// </summary>
    /// <param name="deltaVec2">ドラッグ距離</param>
    protected virtual void OnDrag(Vector2 deltaVec2)
    {
        if (!isEnabledTouch()) return;

        Vector3 deltaVec = deltaVec2 * ROTATION_SPEED_RATE;
        
        // Only horizontal drag spins. 2 px to the right gives a y speed of -60 deg/s, which
        // continues after release.
        _rotationSpeed.y = -deltaVec.x;
	}
}
