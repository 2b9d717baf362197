/*
 * Opens and closes a UIPanel by tweening either its alpha or its scale, as AnimationType chooses.
 * Open and Close start an NGUI tween lasting _windowAnimationTime, 0.15 seconds, after an optional
 * delay. SoonClose sets the closed state at once, with no tween. IsOpen changes as soon as a call
 * starts, not when its animation ends.
 */
using UnityEngine;

/// <summary>
/// ウインドウの開け閉め処理
/// </summary>
[RequireComponent(typeof(UIPanel))]
public class Window : MonoBehaviour
{
    // ウインドウアニメーションタイプ
    public enum WindowAnimationType
    {
        Scale,
        Fade
    }

    public WindowAnimationType AnimationType;

    protected bool _isOpen;
    public bool IsOpen
    {
        get { return _isOpen;}
    }

    protected float _windowOpenDelayTime;
    protected float _windowCloseDelayTime;
    protected float _windowAnimationTime = 0.15f;

    /// <summary>
    /// アタッチしたオブジェクトから、UIPanelを取得して、スケールを変化させる
    /// </summary>
    protected virtual void Awake()
    {
        // A panel with alpha 0 in the scene counts as closed.
        _isOpen = this.GetComponent<UIPanel>().alpha != 0;
        if (!_isOpen && AnimationType == WindowAnimationType.Scale)
        {
            // A closed Scale window is hidden by zero scale instead of alpha, so alpha is raised
            // to 1 and Open only has to grow the scale.
            GetComponent<UIPanel>().alpha = 1;
            gameObject.transform.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// ウインドウ開く、スケールを変化させる
    /// </summary>
    public virtual void Open()
    {
        if (this.AnimationType == WindowAnimationType.Fade)
        {
            TweenAlpha.Begin(gameObject, _windowAnimationTime, 1);
            // Begin adds or reuses the TweenAlpha on this object, so the delay is set on the
            // running tween right after it starts.
            GetComponent<TweenAlpha>().delay = _windowOpenDelayTime;
        }
        else if (this.AnimationType == WindowAnimationType.Scale)
        {
            TweenScale.Begin(gameObject, _windowAnimationTime, Vector3.one);
            GetComponent<TweenScale>().delay = _windowOpenDelayTime;
        }

        _isOpen = true;
    }


    /// <summary>
    /// ウインドウを閉める、スケールを変化させる
    /// </summary>
    public virtual void Close()
    {
        if (this.AnimationType == WindowAnimationType.Fade)
        {
            TweenAlpha.Begin(gameObject, _windowAnimationTime, 0);
            GetComponent<TweenAlpha>().delay = _windowCloseDelayTime;
        }
        else if (this.AnimationType == WindowAnimationType.Scale)
        {
            TweenScale.Begin(gameObject, _windowAnimationTime, Vector3.zero);
            GetComponent<TweenScale>().delay = _windowCloseDelayTime;
        }

        _isOpen = false;
    }

    /// <summary>
    /// アニメーションせずにすぐウインドウを閉める
    /// </summary>
    public virtual void SoonClose()
    {
        if (this.AnimationType == WindowAnimationType.Fade)
        {
            GetComponent<UIPanel>().alpha = 0;
        }
        else if (this.AnimationType == WindowAnimationType.Scale)
        {
            gameObject.transform.localScale = Vector3.zero;
        }

        _isOpen = false;
    }
}
