/*
 * Pauses the GameManager from this object's UIButton, or reloads the current scene when that scene
 * is not Game.
 */
using UnityEngine;

/// <summary>
/// ゲーム一時停止ボタンに設定する
/// </summary>
public class PauseButtonAssistant : UIButtonAssistant
{
    protected override void Awake ()
    {
        base.Awake ();
        EventDelegate.Add (GetComponent<UIButton>().onClick, Pause);
    }
    
    private void Pause()
    {
        if (Application.loadedLevelName != "Game")
        {
            Application.LoadLevel(Application.loadedLevelName);
            return;
        }
        SingletonMonoBehaviour<GameManager>.Instance.Pause();
    }

    protected override void Update ()
    {
        base.Update ();

        // Runs after base.Update, so the _isEnabled value the base computes also requires a game
        // in play.
        _isEnabled = _isEnabled && SingletonMonoBehaviour<GameManager>.Instance.IsPlayingGame;
    }
}
