/*
 * Lays out the stage select screen. The stage panel is scaled by the ratio to a 640x1136 reference
 * and placed at an iPad or non-iPad basis height. The top panel mirrors the bottom panel's height
 * about zero. On non-iPad screens below the reference, the stage panel is then moved down.
 */
using UnityEngine;

/// <summary>
/// StageSelect用のUIサイズ変更クラス
/// </summary>
public class StageSelectUIAdjuster : UIAdjuster
{
    [SerializeField] [Header("ステージ選択ボタン")]
    GameObject _stageSelectPanel;

    [SerializeField] [Header("下部ボタン")]
    GameObject _topPanel;

    [SerializeField]
    GameObject _bottomPanel;

    [SerializeField]
    /// <summary>
    /// 移動前のステージセレクトの上部の位置
    /// </summary>
    float _stageSelectPanelInitialY = 240;

    [SerializeField]
    /// <summary>
    /// IPAD用の移動前のステージセレクトの上部の位置
    /// </summary>
    float _stageSelectPanelInitialYIpad = 190;

    [SerializeField]
    /// <summary>
    /// 移動の定数
    /// </summary>
    float _stageSelectPanelMoveDistance = 30;

    [SerializeField]
    /// <summary>
    /// 移動前のステージセレクトの下部ボタンの位置
    /// </summary>
    float _bottomPanelInitialY = 212;

    [SerializeField]
    /// <summary>
    /// IPAD用の移動前のステージセレクトの下部ボタンの位置
    /// </summary>
    float _bottomPanelInitialYIpad = 130;

    /// <summary>
    /// UIのサイズ変更
    /// </summary>
    protected override void AdjustUI()
    {
        //初期化する。
        base.AdjustUI();

        // Without both of these panels, the method stops before scaling or moving anything.
        if (_stageSelectPanel == null || _bottomPanel == null)
        {
            Debug.Log("StageSelectUIAdjusterにUIが設定されていない！");
            return;
        }

        //StageSelectButton用にサイズを合わせる。
        var scaleRate = ValueData.GetScreenSizeRate(ValueData.SCREEN_SIZE_640_1136);
        // Scale and position are set absolutely, so running the adjustment again does not compound
        // them.
        _stageSelectPanel.transform.setLocalScale(scaleRate, scaleRate, scaleRate);
        _stageSelectPanel.transform.setLocalPositionY(_isIpad ? _stageSelectPanelInitialYIpad : _stageSelectPanelInitialY);

        //ボタン下部用を初期位置にする
        _bottomPanel.transform.setLocalPositionY(_isIpad ? _bottomPanelInitialYIpad : _bottomPanelInitialY);

        //ボタン上部用をボタン下部用に上下対称にする
        _topPanel.transform.setLocalPositionY(-_bottomPanel.transform.localPosition.y);

        //アスペクト比が4:3だった場合は移動はさせない

        if (scaleRate >= 1)
        {
            // At a ratio of 1 or more the basis positions stay. Below 1, a non-iPad panel moves
            // down by the distance times the ratio, for example 30 * 0.9 = 27.
            return;
        }

        //ipadに対応する
        if (!_isIpad)
        {
            //ボタンを移動させる。
            _stageSelectPanel.transform.addLocalPositionY(-_stageSelectPanelMoveDistance * scaleRate);
        }

    }
}
