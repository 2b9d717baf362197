/*
 * Disables the listed behaviours and deactivates the listed objects in Awake. Once the game
 * manager reports play and the delay has counted down past zero, it switches them all back on in a
 * single frame.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
///  時間差で機能させるクラス
/// </summary>
public class DelayEnable : MonoBehaviour
{

    /// <summary>
    /// 機能を停止している時間
    /// </summary>
    [SerializeField]
    float _delay;

    /// <summary>
    /// 対象となるUI
    /// </summary>
    [SerializeField]
    List<Behaviour> _targetList = new List<Behaviour>();

    /// <summary>
    /// 対象のスプライト
    /// </summary>
    [SerializeField]
    List<GameObject> _targetObjectList = new List<GameObject>();

    /// <summary>
    /// 初期化する。
    /// </summary>
    void Awake()
    {
        //対象を機能停止する
        foreach (var target in _targetList)
        {
            target.enabled = false;
        }

        //オブジェクトを非アクティブ化する
        foreach (var obj in _targetObjectList)
        {
            obj.SetActive(false);
        }
    }

    /// <summary>
    /// 処理を更新する
    /// </summary>
    void Update()
    {
        // A delay that starts at or below zero never counts down, so its targets stay off. The
        // countdown also pauses whenever the game is not playing.
        if (_delay <= 0 || !GameManager.Instance.IsPlayingGame)
        {
            return;
        }

        _delay -= Time.deltaTime;

        // Re-enabling happens only on the frame the delay crosses zero. On later frames the first
        // check returns early.
        if (_delay <= 0)
        {
            //対象を機能させる。
            foreach (var target in _targetList)
            {
                target.enabled = true;
            }

            //オブジェクトをアクティブ化する
            foreach (var obj in _targetObjectList)
            {
                obj.SetActive(true);
            }
        }
    }
}
