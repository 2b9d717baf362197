/*
 * Shows a help panel that starts the game and hides itself on the first release of a press, or
 * does so at once when CacheManager says help is not needed.
 */
using UnityEngine;

public class GameHelp : MonoBehaviour {
    
    private void Start()
    {
        GetComponent<UIPanel>().alpha = 1;
        gameObject.SetActive(true);
        if(!SingletonMonoBehaviour<CacheManager>.Instance.NeetToShowHelp)
        {
            GameStart();
        }
    }

    /// <summary>
    /// 画面がタッチされたらヘルプを終了しかつ、ゲームスタートを呼び出す
    /// </summary>
    /// <param name="isPressed">Is pressed.</param>
    private void OnPress(bool isPressed)
    {
        // Only the release starts the game; the press-down is ignored.
        if (isPressed) return;
        GameStart();
    }

    /// <summary>
    /// ゲームを開始してヘルプを非表示にする
    /// </summary>
    private void GameStart()
    {
        SingletonMonoBehaviour<GameManager>.Instance.GameStart();
        gameObject.SetActive(false);
    }
}
