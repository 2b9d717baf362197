/*
 * Persistent singleton that forwards leaderboard display and score reports to RankingPlugin. After
 * showing the board it raises OnShowLeaderBoard, which AdManager uses to request a ranking ad.
 */
using System;
using UnityEngine;

public class RankingManager : SingletonMonoBehaviour<RankingManager>
{
	private RankingPlugin _rankingPlugin;

	/// <summary>
	/// Starting with an empty handler lets ShowLeaderBoard invoke the event without a null check.
	/// </summary>
	public event Action OnShowLeaderBoard = delegate
	{
	};

	private void Awake()
	{
		if (this != SingletonMonoBehaviour<RankingManager>.Instance)
		{
			UnityEngine.Object.Destroy(this);
			return;
		}
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		_rankingPlugin = base.gameObject.AddComponent<RankingPlugin>();
		_rankingPlugin.Init();
	}

	public void ShowLeaderBoard()
	{
		_rankingPlugin.ShowLeaderBoard();
		this.OnShowLeaderBoard();
	}

	public void ReportScore(string rankingKey, int currentScore)
	{
		_rankingPlugin.ReportScore(rankingKey, currentScore);
	}
}
