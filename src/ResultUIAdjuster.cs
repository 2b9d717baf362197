/*
 * Lays out the result screen's backdrop and five buttons for the current screen. After the base
 * adjustment, each element is reset to its configured basis position at unit scale. Only screens
 * whose ratio to the 640x1136 reference is below 0.97 then get shifts, which are divided by that
 * ratio. iPad and other devices use separate distances, and on non-iPad devices the buttons also
 * shrink.
 */
using UnityEngine;

/// <summary>
/// Result用のUIAdjuster.
/// </summary>
public class ResultUIAdjuster : UIAdjuster
{
    [Header("リザルト")]
    [SerializeField]
    GameObject _resultBack;

    [SerializeField] [Header("ボタン")]
    GameObject _retryButton;

    [SerializeField]
    GameObject _nextLevelButton;

    [SerializeField]
    GameObject _tweetButton;

    [SerializeField]
    GameObject _toTitleButton;

    [SerializeField]
    GameObject _toStageSelectButton;

    [SerializeField]
    float _resultBackMoveDistanceY = 40;

    [SerializeField]
    float _resultBackMoveDistanceYIPad = -40;

    [SerializeField]
    float _resultBackBaisisY = 50;

    [SerializeField]
    Vector2 _buttonMoveDistance = new Vector2(0, 14);

    [SerializeField]
    Vector2 _buttonMoveDistanceIpad = new Vector2(15, -70);

    [SerializeField]
    float _retryButtonBasisY = 11;

    [SerializeField]
    float _sideButtonBasisX = 230;

    [SerializeField]
    float _sideTopButtonBasisY = 90;

    [SerializeField]
    float _sideBottomButtonBasisY = -20;

    /// <summary>
    /// Adjust this instance.
    /// </summary>
    protected override void AdjustUI()
    {
        //初期化する。
        base.AdjustUI();

        // Any missing reference stops the whole layout, because the later steps use all six
        // objects.
        if (_retryButton == null || _nextLevelButton == null || _tweetButton == null || _toTitleButton == null || _toStageSelectButton == null || _resultBack == null)
        {
            Debug.Log("ResultUIAdjusterにUIが設定されていない！");
            return;
        }

        if (_isIpad)
        {
            AdJustUI(true, _buttonMoveDistanceIpad, _resultBackMoveDistanceYIPad);
        }
        else
        {
            AdJustUI(false, _buttonMoveDistance, _resultBackMoveDistanceY);
        }
    }

    /// <summary>
    /// Adjusts the UI.
    /// </summary>
    void AdJustUI(bool isIpad, Vector2 buttonMoveDistance, float resultBackMoveDistanceY)
    {
        //位置を初期化する。
        InitTransform();

        //UIを拡大縮小するための係数を取得する。
        var scaleRate = ValueData.GetScreenSizeRate(ValueData.SCREEN_SIZE_640_1136);

        // At 0.97 or more, the reset basis layout is kept as it is.
        if(scaleRate >= 0.97f)
        {
            return;
        }

        //ResultBackの移動
        _resultBack.transform.addLocalPositionY(resultBackMoveDistanceY * (1 / scaleRate));
        //拡大率の係数を取得する
        float buttonScaleRate = 1;

        //マージン加算の倍率を取得する。
        float movementRate = 1.05f;

        // On non-iPad devices, buttons shrink to the square of the ratio, so 0.9 gives 0.81, and
        // the vertical shift of the centre buttons is damped to 0.85. On iPad, buttons keep unit
        // scale and use a 1.05 factor.
        if(!isIpad)
        {
            buttonScaleRate = scaleRate * scaleRate;
            movementRate = 0.85f;
        }

        //ボタンを移動させる。
        AdJustButton(_retryButton, buttonMoveDistance, scaleRate, buttonScaleRate, new Vector2(0, movementRate));
        AdJustButton(_nextLevelButton, buttonMoveDistance, scaleRate, buttonScaleRate, new Vector2(0, movementRate));
        // The x factor sets the side: the tweet button on the right moves by +x, while the title
        // and stage-select buttons on the left move by -x.
        AdJustButton(_tweetButton, buttonMoveDistance, scaleRate, buttonScaleRate, new Vector2(1, 1));
        AdJustButton(_toTitleButton, buttonMoveDistance, scaleRate, buttonScaleRate, new Vector2(-1, 1));
        AdJustButton(_toStageSelectButton, buttonMoveDistance, scaleRate, buttonScaleRate, new Vector2(-1, 1));

        if (!isIpad)
        {
            //TitleとstageSelectのボタンの関係性が違うため、若干いじる
            var newY = _toTitleButton.transform.localPosition.y + (_sideTopButtonBasisY - (_sideBottomButtonBasisY)) * _toStageSelectButton.transform.localScale.x;

            // Stacks stage select above the title button by the basis gap scaled to the shrunken
            // size. With the defaults, the gap is 90 - (-20) = 110, so at scale 0.81 the button
            // sits 89.1 above.
            _toStageSelectButton.transform.setLocalPositionY(newY);
        }

    }

    /// <summary>
    /// Adjusts the button.
    /// </summary>
    void AdJustButton(GameObject button, Vector2 buttonMoveDistance, float uiScallRate, float buttonScaleRate, Vector2 addRate)
    {
        //ボタンを移動させる。
        button.transform.addLocalPositionX(buttonMoveDistance.x * (1 / uiScallRate) * addRate.x);
        // Shifts are divided by the UI ratio, so smaller screens move further. A distance of 14 at
        // ratio 0.8 gives 17.5, which is then multiplied by the per-axis factor.
        button.transform.addLocalPositionY(buttonMoveDistance.y * (1 / uiScallRate) * addRate.y);

        //サイズを変更
        button.transform.localScale = new Vector3(buttonScaleRate, buttonScaleRate, buttonScaleRate);
    }

    /// <summary>
    /// 位置を初期化する。
    /// </summary>
    void InitTransform()
    {
        //ResultBackの位置
        _resultBack.transform.setLocalPositionY(_resultBackBaisisY);

        //ボタンの位置を初期化する

        InitButton(_retryButton, 0, _retryButtonBasisY);
        InitButton(_nextLevelButton, 0, _retryButtonBasisY);
        InitButton(_tweetButton, _sideButtonBasisX, _sideBottomButtonBasisY);
        InitButton(_toTitleButton, -_sideButtonBasisX, _sideBottomButtonBasisY);
        InitButton(_toStageSelectButton, -_sideButtonBasisX, _sideTopButtonBasisY);
    }


    /// <summary>
    /// ボタンの場所を初期化する。
    /// </summary>
    void InitButton(GameObject button, float x, float y)
    {
        // Position and scale are both reset so that repeated adjustments start from the same state
        // instead of stacking shifts.
        button.transform.localPosition = new Vector3(x, y, 0);
        button.transform.localScale = new Vector3(1, 1, 1);
    }

}
