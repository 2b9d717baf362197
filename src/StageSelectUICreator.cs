/*
 * Builds the stage select screen in Start: 40 stage buttons split into groups of 20, each group a
 * UITable under the serialized panel. It first sets StageSelectManager's move distance and current
 * group. CreateUnion needs both values to shift every group except the current one to the left.
 */
using UnityEngine;

public class StageSelectUICreator : SingletonMonoBehaviour<StageSelectUICreator>
{
	private const int BUTTON_NUM_FOR_UNION = 20;

	private const int UNION_MOVE_DISTANCE = 700;

	[SerializeField]
	private GameObject _stageSelectPanel;

	private void Awake()
	{
		if (this != SingletonMonoBehaviour<StageSelectUICreator>.Instance)
		{
			Object.Destroy(this);
			return;
		}
	}

	private void Start()
	{
		// The rate is capped at 1, so the distance is never below 700; a rate of 0.8 gives 875.
		float rate = Mathf.Min(1f, ValueData.GetScreenSizeRate(ValueData.SCREEN_SIZE_640_960, false));
		SingletonMonoBehaviour<StageSelectManager>.Instance.UnionMoveDistance = UNION_MOVE_DISTANCE / rate;
		int stageNo = SingletonMonoBehaviour<CacheManager>.Instance.StageNo;
		// Stages 1–20 map to group 0 and stages 21–40 to group 1, so stage 25 gives 1. Stage 0
		// also gives 0, because integer division truncates toward zero.
		SingletonMonoBehaviour<StageSelectManager>.Instance.UnionNo = (stageNo - 1) / BUTTON_NUM_FOR_UNION;
		GameObject union = null;
		for (int i = 1; i <= 40; i++)
		{
			// This is true at i = 1 and i = 21, so exactly two groups are created.
			if ((i - 1) % BUTTON_NUM_FOR_UNION == 0)
			{
				union = CreateUnion();
			}
			GameObject button = Object.Instantiate(Resources.Load("Prefab/UI/StageSelectButton")) as GameObject;
			button.transform.parent = union.transform;
			button.transform.localScale = Vector3.one;
			button.transform.localPosition = Vector3.one;
			button.GetComponent<StageSelectButtonAssistant>().SetStageNo(i);
			union.GetComponent<UITable>().Reposition();
		}
		SingletonMonoBehaviour<StageSelectManager>.Instance.ChackMoveUnionButton();
	}

	private GameObject CreateUnion()
	{
		GameObject union = Object.Instantiate(Resources.Load("Prefab/UI/StageBottonUnion")) as GameObject;
		union.transform.parent = _stageSelectPanel.transform;
		union.transform.localScale = Vector3.one;
		Vector3 position = Vector3.zero;
		// The list count before adding is this group's index, so only the group matching UnionNo
		// stays at x = 0.
		if (SingletonMonoBehaviour<StageSelectManager>.Instance.UnionList.Count != SingletonMonoBehaviour<StageSelectManager>.Instance.UnionNo)
		{
			position.x -= SingletonMonoBehaviour<StageSelectManager>.Instance.UnionMoveDistance;
		}
		union.transform.localPosition = position;
		SingletonMonoBehaviour<StageSelectManager>.Instance.UnionList.Add(union);
		return union;
	}
}
