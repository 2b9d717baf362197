using UnityEngine;

/// <summary>
/// The best level and the play count, kept in PlayerPrefs.
/// </summary>
public class GameDataManager : SingletonMonoBehaviour<GameDataManager>
{
	private const string HIGH_SCORE_KEY = "HighScore";

	private const string PLAY_COUNT_KEY = "PlayCount";

	private void Awake()
	{
		if (this != SingletonMonoBehaviour<GameDataManager>.Instance)
		{
			Object.Destroy(this);
			return;
		}
	}

	public int LoadHighScore()
	{
		return PlayerPrefs.GetInt(HIGH_SCORE_KEY, 0);
	}

	/// <summary>
	/// Saves the score and returns true only when it beats the saved one.
	/// </summary>
	public bool UpdateHighScore(int score)
	{
		if (score <= LoadHighScore())
		{
			return false;
		}
		PlayerPrefs.SetInt(HIGH_SCORE_KEY, score);
		PlayerPrefs.Save();
		return true;
	}

	public int LoadPlayCount()
	{
		return PlayerPrefs.GetInt(PLAY_COUNT_KEY, 0);
	}

	public void IncreasePlayCount()
	{
		PlayerPrefs.SetInt(PLAY_COUNT_KEY, LoadPlayCount() + 1);
		PlayerPrefs.Save();
	}
}
