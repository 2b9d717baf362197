using UnityEngine;

public static class Config
{
	/// <summary>
	/// The leaderboard the best level is reported to.
	/// </summary>
	private const string RANKING_KEY = "udon_level_ranking";

	public static string GetRankingKey()
	{
		return RANKING_KEY;
	}

	public static bool IsJapanese()
	{
		return Application.systemLanguage == SystemLanguage.Japanese;
	}

	/// <summary>
	/// Title shares the best level; the other locations share the level just played.
	/// </summary>
	public static string GetShareTextFormat(ShareLocation location)
	{
		int stageNo = SingletonMonoBehaviour<CacheManager>.Instance.StageNo;
		switch (location)
		{
		case ShareLocation.Title:
			return string.Format("{0}でレベル{1}まで到達！", PlayerSettingsValue.PRODUCT_NAME, SingletonMonoBehaviour<GameDataManager>.Instance.LoadHighScore());
		case ShareLocation.Clear:
			return string.Format("{0}でレベル{1}をクリア！", PlayerSettingsValue.PRODUCT_NAME, stageNo);
		case ShareLocation.Miss:
			return string.Format("{0}でレベル{1}に失敗…", PlayerSettingsValue.PRODUCT_NAME, stageNo);
		default:
			return string.Format("{0}でレベル{1}をプレイ！", PlayerSettingsValue.PRODUCT_NAME, stageNo);
		}
	}
}
