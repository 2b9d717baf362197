using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// タイトルヘルプの押下を受け付けるクラス
/// </summary>
public class TitleHelp : MonoBehaviour
{
    /// <summary>
    /// メインUI
    /// 
    /// </summary>
    [SerializeField]
    GameObject _main;

    #region UNITY_METHOD

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {
        //押下を受け付ける
        FallThroughCatcher.Instance.onPressEnd += () =>
        {
            // Any press end caught by FallThroughCatcher closes help: the main UI returns, this
            // object hides, and ads are reset for the loaded scene.
            _main.SetActive(true);
            gameObject.SetActive(false);

            //広告の再設定をする。
            AdManager.Instance.UpdateAdWithScene(Application.loadedLevel, false);
        };
    }


    #endregion
}
