/*
 * On entering the result scene, this starts the result music and takes the cleared stage number as
 * the score, or 0 on a miss. It passes the score to GameDataManager to update the high score, then
 * fills the labels. It shows the best-score effect on a clear, and shows the new-record badge and
 * review prompt when a record was set. Finally it reports the score to the ranking service.
 */
using UnityEngine;

public class ResultManger : SingletonMonoBehaviour<ResultManger> {
	[SerializeField]
	UILabel _resultLabel;
	[SerializeField]
	UILabel _bestLabel;
	[SerializeField]
	GameObject _bestScoreEffect;
	[SerializeField]
	GameObject _newRecordBatch;

	void Awake(){
		if(this != SingletonMonoBehaviour<ResultManger>.Instance) {
			Destroy (this);
			return;
		}
	}
	void Start () {
		// BGM再生
		SingletonMonoBehaviour<BGMManager>.Instance.PlayBGM ("BGM_Result", BGMManager.BGM_FADE_SPEED_RATE_HIGH);
		// クリアしているかを参照
		var isClear = SingletonMonoBehaviour<CacheManager>.Instance.IsClear;
		// For example, clearing stage 12 scores 12, while any miss scores 0.
		var score = isClear ? SingletonMonoBehaviour<CacheManager>.Instance.StageNo : 0;

		// ハイスコア更新
		var newRecord = SingletonMonoBehaviour<GameDataManager>.Instance.UpdateHighScore (score);

		_bestScoreEffect.SetActive(isClear);
		_resultLabel.text = score + NameData.SCORE_UNIT;
		_bestLabel.text = SingletonMonoBehaviour<GameDataManager>.Instance.LoadHighScore () + NameData.SCORE_UNIT;
		_newRecordBatch.SetActive(newRecord);

		// レビュー表示
		if(newRecord){
			SingletonMonoBehaviour<CommonNativeManager>.Instance.ShowReviewPopUp ();
		}
		
		SingletonMonoBehaviour<RankingManager>.Instance.ReportScore (Config.GetRankingKey (), score);
	}

}
