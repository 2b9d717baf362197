using UnityEngine;

/// <summary>
/// スタート画面のスタートボタンに登録すると
/// スタート画面をフェードアウトさせ、
/// ステージ選択画面に映らせるスクリプト
/// </summary>
public class GameStartButtonAssistant : UIButtonAssistant
{
    #region UNITY_METHOD

    /// <summary>
    /// Awake this instance.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        //UIButtonのOnClickにステージセレクトシーンに移動するラムダ式を格納する。
        EventDelegate.Add(GetComponent<UIButton>().onClick, () =>
          {
              // Every click starts a fading move to the StageSelect scene.
              SceneManager.Instance.MoveSceneFade("StageSelect");
          });
    }
    #endregion
}
