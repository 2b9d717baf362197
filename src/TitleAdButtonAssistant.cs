using UnityEngine;

/// <summary>
/// タイトルシーンで表示される広告のボタンのアシスタント
/// </summary>
public class TitleAdButtonAssistant : UIButtonAssistant
{

    #region UNITY_METHOD

    /// <summary>
    /// どのタイプの広告が対象か。
    /// </summary>
    [SerializeField]
    WallAdButtonType _type;

    /// <summary>
    /// 初期化
    /// </summary>
    protected override void Awake()
    {
        // Each click opens the wall ad through AdManager.
        base.Awake();

        //ボタンが押下されたときの処理を代入する。
        EventDelegate.Add(GetComponent<UIButton>().onClick, () =>
        {
            //壁紙広告を表示する
            AdManager.Instance.ShowWallAd();
        });
    }


    #endregion
}
