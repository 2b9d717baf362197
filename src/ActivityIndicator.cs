/*
 * Sets the handheld activity indicator style from the serialized Android style in Awake. Show
 * starts the indicator inside a coroutine, and the static Hide stops it.
 */
using System.Collections;
using UnityEngine;

public class ActivityIndicator : MonoBehaviour
{
	[SerializeField]
	private AndroidActivityIndicatorStyle _androidStyle;

	private void Awake()
	{
		Handheld.SetActivityIndicatorStyle(_androidStyle);
	}

	public void Show()
	{
		StartCoroutine(StartActivityIndicator());
	}

	private IEnumerator StartActivityIndicator()
	{
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0f);
	}

	public static void Hide()
	{
		Handheld.StopActivityIndicator();
	}
}
