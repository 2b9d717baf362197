using UnityEngine;

/// <summary>
/// Retryボタンの挙動を司るクラス
/// </summary>
public class RetryButtonAssistant : UIButtonAssistant
{
    #region UNITY_METHOD


    /// <summary>
    /// Awake this instance.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        //UIButtonのOnClickにRetryメソッドを格納する。
        EventDelegate.Add(this.GetComponent<UIButton>().onClick, Retry);
    }


    #endregion

    #region INSTANCE_METHOD

    /// <summary>
    /// Retry this instance.
    /// </summary>
    void Retry()
    {
        // The flag is cleared before the scene change, so the restarted Game scene already finds
        // it false.
        CacheManager.Instance.NeetToShowHelp = false;

        //ゲームを再スタートする。
        SceneManager.Instance.MoveSceneFade("Game");
    }


    #endregion
}
