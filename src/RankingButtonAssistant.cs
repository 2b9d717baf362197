using UnityEngine;

/// <summary>
/// ランキングボタンの挙動を司るクラス
/// </summary>
public class RankingButtonAssistant : UIButtonAssistant
{
    #region UNITY_METHOD


    /// <summary>
    /// Awake this instance.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        //UIButtonのOnClickにShowRankingメソッドを格納する。
        EventDelegate.Add(GetComponent<UIButton>().onClick, ShowRanking);
    }


    #endregion

    #region INSTANCE_METHOD



    /// <summary>
    /// Show the ranking.
    /// </summary>
    void ShowRanking()
    {
        // This button only forwards the click; RankingManager shows the leaderboard itself.
        RankingManager.Instance.ShowLeaderBoard();
    }
    
    #endregion
}
