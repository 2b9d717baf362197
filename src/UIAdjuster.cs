/*
 * Records the screen's width-to-height ratio, for example 1136 / 640 ≈ 1.78, and whether to treat
 * the device as an iPad. Both are set in Awake and again on inspector edits.
 */
using UnityEngine;

/// <summary>
/// Screenサイズを調整するスクリプト、UIRootに設定する。
/// </summary>
[ExecuteInEditMode]
public class UIAdjuster : MonoBehaviour
{
    protected bool _needToSetIpad;
    protected bool _isIpad;

    private float _currentAspectRate;
    public float CurrentAspectRate
    {
        get { return _currentAspectRate; }
    }

    protected virtual void Awake()
    {
        AdjustUI();
    }

    protected virtual void OnValidate()
    {
        AdjustUI();
    }

    protected virtual void AdjustUI()
    {
        _currentAspectRate = (float)Screen.width / (float)Screen.height;

        // Subclasses can set _needToSetIpad to force iPad handling on other devices.
        _isIpad = _needToSetIpad || SystemInfo.deviceModel.Contains("iPad");
    }
}
