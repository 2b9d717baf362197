/*
 * Resets the title screen's bottom button group to its basis height after the base adjustment. It
 * then shifts the group by a configured distance that depends on how the screen compares with a
 * 640x960 reference.
 */
using UnityEngine;

/// <summary>
/// Title用のUIAdjuster
/// </summary>
public class TitleUIAdjuster : UIAdjuster
{

    [SerializeField]
    GameObject _norvetroButton;

    [SerializeField]
    GameObject _bottomButtons;

    [SerializeField]
    float _bottomButtonMoveDistance = 300;

    [SerializeField]
    float _logSpriteMoveDistance = 3;

    [SerializeField]
    float _bottomButtonsBaisisY = 51;

    [SerializeField]
    float _logSpriteBaisisY = 293;

    #region UNITY_METHOD

    /// <summary>
    /// Awake this instance.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
    }

    /// <summary>
    /// Adjusts the UI.
    /// </summary>
    protected override void AdjustUI()
    {
        //初期化する。
        base.AdjustUI();

        // A missing button group stops the method before any reset or shift.
        if (_bottomButtons == null)
        {
            Debug.Log("TitleUIAdjusterにUIが設定されていない！");
            return;
        }

        //ボタンの位置を初期化する
        _bottomButtons.transform.setLocalPositionY(_bottomButtonsBaisisY);

        //拡大率の係数を取得する
        float scaleRate = 1 / ValueData.GetScreenSizeRate(ValueData.SCREEN_SIZE_640_960) - 1;

        // scaleRate is 1/ratio - 1, so the shift applies only when the ratio is at least 1. A
        // ratio of 1.25 gives -0.2, which moves the buttons by 300 * -0.2 = -60.
        if (scaleRate <= 0)
        {
            //ボタンを移動させる。
            _bottomButtons.transform.addLocalPositionY(_bottomButtonMoveDistance * scaleRate);
        }
    }

    #endregion

}
