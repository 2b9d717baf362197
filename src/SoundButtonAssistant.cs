using UnityEngine;

/// <summary>
/// ミュート、ミュート解除のボタンを司るクラス
/// </summary>
public class SoundButtonAssistant : UIButtonAssistant
{
    #region UNITY_METHOD

    /// <summary>
    /// ミュートのボタンであるか
    /// </summary>
    [SerializeField]
    bool _isMuteButton;

    /// <summary>
    /// もう一方のボタン
    /// </summary>
    [SerializeField]
    GameObject _anotherButton;

    /// <summary>
    /// Awake this instance.
    /// </summary>
    protected override void Awake()
    {
        //UIButtonのOnClickにラムダ式を格納する。
        EventDelegate.Add(GetComponent<UIButton>().onClick, () => {
            //設定から押されたボタンの情報を変えるように指示
            SettingDataManager.Instance.SaveIsMute(_isMuteButton);
            //押下対象を消す
            gameObject.SetActive(false);
            //もう一方のボタンを表示する。
            _anotherButton.SetActive(true);
        });

        // A click saves this button's flag as the mute state and swaps to the partner button.
        // Start keeps a button active only when the saved state differs from its flag.
        base.Awake();
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {


        //ミュートであるかどうかの状況と、ミュートのボタンであるかを比較する
        gameObject.SetActive(SettingDataManager.Instance.LoadIsMute() != _isMuteButton);
    }

    #endregion
}
