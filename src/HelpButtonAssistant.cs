using UnityEngine;

/// <summary>
/// ヘルプボタンの挙動を司るクラス
/// </summary>
public class HelpButtonAssistant : UIButtonAssistant
{
    /// <summary>
    /// メインメニューのUIオブジェクト
    /// </summary>
    [SerializeField]
    GameObject _main;

    /// <summary>
    /// ヘルプ画面のUIオブジェクト
    /// </summary>
    [SerializeField]
    GameObject _help;

    #region UNITY_METHOD



    /// <summary>
    /// Awake this instance.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        //UIButtonのOnClickにShowHelpメソッドを格納する。
        EventDelegate.Add(GetComponent<UIButton>().onClick, ShowHelp);
    }

    #endregion

    #region INSTANCE_METHOD

    /// <summary>
    /// Shows the help.
    /// </summary>
    void ShowHelp()
    {
        //広告を非表示にする。
        AdManager.Instance.HideAd();

        //メインとヘルプの表示を入れ替える。
        _main.SetActive(false);
        // _main and _help must both be assigned. The swap only toggles which one is active, after
        // the ad is hidden.
        _help.SetActive(true);
    }


    #endregion
}
