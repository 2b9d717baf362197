using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The sound setting and the last view of the more-apps page, kept in PlayerPrefs.
/// </summary>
public class SettingDataManager : SingletonMonoBehaviour<SettingDataManager>
{
	private const string IS_MUTE_KEY = "IsMute";

	private const string LAST_VIEW_DATE_MORE_APPS_KEY = "LastViewDateMoreApps";

	/// <summary>
	/// Raised with the new value each time the mute setting is saved.
	/// </summary>
	public event Action<bool> OnChangeMute = delegate
	{
	};

	private void Awake()
	{
		if (this != SingletonMonoBehaviour<SettingDataManager>.Instance)
		{
			UnityEngine.Object.Destroy(this);
			return;
		}
	}

	public bool LoadIsMute()
	{
		return PlayerPrefs.GetInt(IS_MUTE_KEY, 0) != 0;
	}

	public void SaveIsMute(bool isMute)
	{
		PlayerPrefs.SetInt(IS_MUTE_KEY, isMute ? 1 : 0);
		PlayerPrefs.Save();
		this.OnChangeMute(isMute);
	}

	/// <summary>
	/// DateTime.MinValue when the page has never been viewed.
	/// </summary>
	public DateTime LoadLastViewDateMoreApps()
	{
		string text = PlayerPrefs.GetString(LAST_VIEW_DATE_MORE_APPS_KEY, string.Empty);
		if (string.IsNullOrEmpty(text))
		{
			return DateTime.MinValue;
		}
		return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
	}

	public void SaveLastViewDateMoreApps()
	{
		PlayerPrefs.SetString(LAST_VIEW_DATE_MORE_APPS_KEY, DateTime.Now.ToString("o", CultureInfo.InvariantCulture));
		PlayerPrefs.Save();
	}
}
