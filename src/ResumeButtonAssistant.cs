/*
 * After the base setup, adds a handler to this object's UIButton click list that calls Resume on
 * the GameManager singleton.
 */
using UnityEngine;

/// <summary>
/// ゲーム再開ボタンに設定する
/// </summary>
public class ResumeButtonAssistant : UIButtonAssistant
{
    [SerializeField]
    private GameObject _pausePanel;

    protected override void Awake ()
    {
        base.Awake ();

        EventDelegate.Add (GetComponent<UIButton>().onClick, () =>
        SingletonMonoBehaviour<GameManager>.Instance.Resume());
    }
}
