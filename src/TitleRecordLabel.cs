/*
 * When the scene starts, shows the stored high score as a "Best" level caption on this object's
 * UILabel.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleRecordLabel : MonoBehaviour
{
    #region UNITY_METHOD

    void Start()
    {
        //ラベルのテキストを設定する。
        GetComponent<UILabel>().text = "Best " + GameDataManager.Instance.LoadHighScore() + StringCacheManager.LEVEL;
    }


    #endregion
}
