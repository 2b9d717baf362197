/*
 * Controls the stage select screen, which shows stage buttons in groups one at a time and slides
 * between them. The list, index and slide distance are supplied from outside through the public
 * properties. The back and next buttons call ChangeUnion with -1 or 1, which tweens the incoming
 * group in from off screen and the current one out the other side. It then advances the index and
 * refreshes which arrow buttons are visible. SelectStage records the chosen stage in CacheManager
 * and flags help to be shown. It then fades to either a loading scene or the game scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class StageSelectManager : SingletonMonoBehaviour<StageSelectManager> {
	// 右や左のuicenterとステージボタンの移動する速度
	const float UNION_MOVE_TIME = 0.3f;
	// 左側のステージUIセンターボタン
	public GameObject BackUnionButton;
	// 右側のステージUIセンターボタン
	public GameObject NextUnionButton;

	// 現在のステージUIセンターの番号
	int _unionNo;
	// UIセンターが移動する量
	float _unionMoveDistance;
	// ステージUIセンターのリスト
	List<GameObject> _unionList = new List<GameObject>();
	
	public List<GameObject> UnionList{
		get{
			return _unionList;
		}
		set{
			_unionList = value;
		}
	}
	public int UnionNo{
		get{
			return _unionNo;
		}
		set{
			_unionNo = value;
		}
	}
	public float UnionMoveDistance{
		get{
			return _unionMoveDistance;
		}
		set{
			_unionMoveDistance = value;
		}
	}

	void Awake () {
		if(this != SingletonMonoBehaviour<StageSelectManager>.Instance) {
			Destroy (this);
			return;
		}
	}

	void Start () {
		SingletonMonoBehaviour<BGMManager> .Instance.PlayBGM ("BGM_Title", BGMManager.BGM_FADE_SPEED_RATE_IMMEDIATELY);
	}

	// ステージUIセンターボタン押しているかを更新
	public void ChackMoveUnionButton(){
		// 0番目の時は、左ボタンを押させない
		BackUnionButton.SetActive (_unionNo != 0);
		// unionの数-1の時は、右ボタンを押させない
		NextUnionButton.SetActive (_unionNo != _unionList.Count - 1);
	}
	// moveDirectionは-1か1の数値、ステージ選択画面の下部にあるボタン押下時の処理 
	void ChangeUnion(int moveDirection){
		// moveDirectionが1なら、左横に(-)ステージUIセンターが移動する、-1なら右横に(+)ステージUIセンターが移動する
		MoveUnion (_unionList[_unionNo + moveDirection],moveDirection,true);
		// Both tweens use the index from before it is updated. Hiding the arrows at either end
		// keeps _unionNo + moveDirection within the list.
		MoveUnion (_unionList[_unionNo],moveDirection,false);
		// ステージUIセンターの番号足す
		_unionNo += moveDirection;
		ChackMoveUnionButton ();
	}
	// ステージUIセンターをTweenで移動させる
	private void MoveUnion(GameObject union,int moveDirection,bool inUnion){
		// The default target of zero is screen centre, which is where the incoming group ends up.
		Vector3 newPosition = Vector3.zero;
		if (inUnion) {
			// inUnionがtrueだと、画面外の移動方向側に置いてから画面中央へ移動する
			union.transform.localPosition = new Vector3(moveDirection*_unionMoveDistance,0,0);

		} else {
			// inUnionがfalseだと、画面内にあるUIセンターを移動方向と逆側の画面外へ移動する
			newPosition.x = -moveDirection*_unionMoveDistance;
		}
		// For example, with distance 800 and direction 1, the incoming group is placed at x=800
		// and moves to 0, while the outgoing one moves to x=-800 over 0.3 s.
		TweenPosition.Begin(union,UNION_MOVE_TIME, newPosition);
		// Begin leaves a TweenPosition on the object, and its curve is then replaced with
		// ease-in-out.
		union.GetComponent<TweenPosition>().animationCurve = AnimationCurve.EaseInOut(0f,0.0f,1f,1.0f);
	}

	// 下の戻るボタン押下時
	public void BackTitle(){
		SingletonMonoBehaviour<SceneManager>.Instance.MoveSceneFade("Title");
	}
	public void BackStageUnion(){
		// 左遷移
		ChangeUnion (-1);
	}
	public void NextStageUnion(){
		// 右遷移
		ChangeUnion (1);
	}
	// ステージ選択画面のそれぞれのステージボタンのOnClickにて呼ばれる
	public void SelectStage(){
		// 押下したステージ選択ボタンのステージ番号を取得
		var stageNo = UIButton.current.gameObject.GetComponent<StageSelectButtonAssistant>().StageNo;
		// The game scene reads this stage number when it starts.
		SingletonMonoBehaviour<CacheManager> .Instance.StageNo = stageNo;
		SingletonMonoBehaviour<CacheManager> .Instance.NeetToShowHelp = true;

		// 6,11,16...のステージはロード画面を挟む
		if (stageNo != 1 && (stageNo - 1) % 5 == 0) {
			SingletonMonoBehaviour<SceneManager>.Instance.MoveSceneFade ("Load");
		} else {
			SingletonMonoBehaviour<SceneManager> .Instance.MoveSceneFade ("Game");//ゲームシーンへ
		}
	}
}
