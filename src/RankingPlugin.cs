/*
 * Sends leaderboard and score calls to the shared Android object. Every score overload ends by
 * passing an integer to reportScore.
 */
using UnityEngine;

public class RankingPlugin : NativePlugin
{
	public void Init()
	{
		Init(null, string.Empty);
	}

	public void ShowLeaderBoard()
	{
		Debug.Log("ShowLeaderBoard");
		SingletonMonoBehaviour<CommonNativeManager>.Instance.CommonAndroidPlugin.Call("showLeaderBoard", 0);
	}

	public void ReportScore(string rankingKey, int currentScore)
	{
		Debug.Log(rankingKey + ", スコア:" + currentScore);
		SingletonMonoBehaviour<CommonNativeManager>.Instance.CommonAndroidPlugin.Call("reportScore", rankingKey, currentScore);
	}

	public void ReportScore(string rankingKey, float currentScore, float rate)
	{
		Debug.Log(rankingKey + ", スコア:" + currentScore);
		// The product is truncated toward zero, so 12.345 with a rate of 100 sends 1234. The log
		// shows the unscaled score.
		SingletonMonoBehaviour<CommonNativeManager>.Instance.CommonAndroidPlugin.Call("reportScore", rankingKey, (int)(currentScore * rate));
	}

	public void ReportScore(string rankingKey, decimal currentScore, decimal rate)
	{
		Debug.Log(rankingKey + ", スコア:" + currentScore);
		// Decimal keeps the product exact (12.345m × 100m = 1234.500), then the cast truncates to
		// 1234. A product outside the int range throws OverflowException.
		SingletonMonoBehaviour<CommonNativeManager>.Instance.CommonAndroidPlugin.Call("reportScore", rankingKey, (int)(currentScore * rate));
	}
}
