using System;
using System.Collections;
using UnityEngine;

public static class MonoBehaviourExtension
{
	/// <summary>
	/// Waits the seconds, then calls the action; pass it to StartCoroutine.
	/// </summary>
	public static IEnumerator DelayMethod(this MonoBehaviour mono, float waitTime, Action action)
	{
		yield return new WaitForSeconds(waitTime);
		action();
	}

	public static IEnumerator DelayMethod<T1, T2>(this MonoBehaviour mono, float waitTime, Action<T1, T2> action, T1 arg1, T2 arg2)
	{
		yield return new WaitForSeconds(waitTime);
		action(arg1, arg2);
	}
}
