/*
 * Shows a badge on the button when the saved last-view date is at least ten days old. A click
 * hides the badge, saves the current date and calls ShowNorvetroWeb on CommonNativeManager.
 */
using System;
using UnityEngine;

public class NorvetroButtonAssistan : UIButtonAssistant
{
	private const int INTERVAL_MOREAPPS_LASTVIEW = 10;

	[SerializeField]
	private GameObject _newBadge;

	private void Start()
	{
		DateTime now = DateTime.Now;
		DateTime lastViewDate = SingletonMonoBehaviour<SettingDataManager>.Instance.LoadLastViewDateMoreApps();
		// TimeSpan.Days counts whole days only, so 9 days 23 hours hides the badge and exactly 10
		// days shows it.
		_newBadge.SetActive(now.Subtract(lastViewDate).Days >= INTERVAL_MOREAPPS_LASTVIEW);
		EventDelegate.Add(GetComponent<UIButton>().onClick, delegate
		{
			_newBadge.SetActive(false);
			SingletonMonoBehaviour<SettingDataManager>.Instance.SaveLastViewDateMoreApps();
			SingletonMonoBehaviour<CommonNativeManager>.Instance.ShowNorvetroWeb();
		});
	}
}
