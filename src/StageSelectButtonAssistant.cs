using UnityEngine;

/// <summary>
/// ステージセレクトのボタンを司るクラス
/// </summary>
public class StageSelectButtonAssistant : UIButtonAssistant
{
    /// <summary>
    /// ステージが選ばれていない(鍵マーク)の時の画像名
    /// </summary>
    const string LOCK_BUTTON_IMAGE_NAME = "main_select_stage_lock";

    /// <summary>
    /// スターの画像名のフォーマット。
    /// </summary>
    const string STAR_IMAGE_NAME_FORMAT = "main_stageselect_star_{0}";

    /// <summary>
    /// 凡例表示用のLabel
    /// </summary>
    [SerializeField]
    UILabel _levelLabel;

    /// <summary>
    /// ステージの番号表示用Label
    /// </summary>
    [SerializeField]
    UILabel _stageNoLabel;

    /// <summary>
    /// ステージの番号
    /// </summary>
    int _stageNo = 1;

    /// <summary>
    /// Gets the stage no.
    /// </summary>
    /// <value>The stage no.</value>
    public int StageNo
    {
        get
        {
            return _stageNo;
        }
    }

    /// <summary>
    /// Sets the stage no.
    /// </summary>
    /// <returns>The stage no.</returns>
    /// <param name="stageNo">Stage no.</param>
    public void SetStageNo(int stageNo)
    {
        // The object name is the number padded to five digits, e.g. 12 becomes 00012, so names
        // compare in stage order as text.
        _stageNo = stageNo;

        //ボタンのオブジェクトの名前をステージの番号にする
        gameObject.name = _stageNo.ToString("D5");

        //ステージの数を表記する
        _stageNoLabel.text = stageNo.ToString();

        //クリアしたステージの数を取得する
        int currentStageNo = GameDataManager.Instance.LoadHighScore();

        //クリアしたステージの数よりも大きければ鍵マーク
        var isNotLock = currentStageNo >= _stageNo - 1;

        // Stage n opens once the saved high score is at least n - 1. A score of 3 opens stages 1
        // to 4, and stage 1 is open for any score of 0 or more.
        if (!isNotLock)
        {
            GetComponent<UISprite>().spriteName = LOCK_BUTTON_IMAGE_NAME;

            // normalSprite is updated too, so the button's normal state shows the lock image.
            GetComponent<UIButton>().normalSprite = GetComponent<UISprite>().spriteName;

            GetComponent<UIButton>().enabled = false;
            this.enabled = false;

            _levelLabel.enabled = false;
            _stageNoLabel.enabled = false;
        }

        //ボタンのdisableのcolorをwhiteにする
        _disabledColor = Color.white;

        //ボタンのイベントにステージを選ぶメソッドを格納する
        EventDelegate.Add(GetComponent<UIButton>().onClick, StageSelectManager.Instance.SelectStage);
    }

}
