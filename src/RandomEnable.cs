/*
 * Activates this object with the configured percent chance in Awake and gives the optional pair
 * the opposite state.
 */
using UnityEngine;

public class RandomEnable : MonoBehaviour 
{
	[SerializeField] float _enablePer = 50f; 
	[SerializeField] GameObject _pair;

	void Awake()
	{
		gameObject.SetActive(ProbabilityCalclator.DetectFromPercent(_enablePer));

		if (_pair != null)
		{
			// Reads activeSelf after SetActive, so exactly one of the two objects ends up active.
			_pair.SetActive(!gameObject.activeSelf);
		}
	}
}
