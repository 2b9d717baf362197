/*
 * Subscribes to the GameManager pause and resume events, then disables or re-enables the listed
 * behaviours and pauses or resumes the listed 2D rigidbodies.
 */
using UnityEngine;
using System.Collections.Generic;

public class PauseSetter : MonoBehaviour 
{
	[SerializeField] List<MonoBehaviour> _targetList = new List<MonoBehaviour>();
	[SerializeField] List<Rigidbody2D> _targetRigidbody2DList = new List<Rigidbody2D>();

	void Start () 
	{
		// GameManager must already have an instance by Start, because both handlers are attached
		// to it here.
		SingletonMonoBehaviour<GameManager>.Instance.OnPause += Pause;
		SingletonMonoBehaviour<GameManager>.Instance.OnResume += Resume;
	}
	void Pause()
	{
		foreach (var target in _targetList)
		{
			target.enabled = false;
		}
		foreach (var target in _targetRigidbody2DList)
		{
			target.Pause(target.gameObject);
		}
	}
	void Resume()
	{
		foreach (var target in _targetList)
		{
			target.enabled = true;
		}
		foreach (var target in _targetRigidbody2DList)
		{
			target.Resume(target.gameObject);
		}
	}
	/// <summary>
	/// A target added while the game is paused stays enabled until the next Pause call.
	/// </summary>
	public void AddTarget(MonoBehaviour target)
	{
		_targetList.Add(target);
	}
}
