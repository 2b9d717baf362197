using UnityEngine;

/// <summary>
/// Base of the managers; Instance is the live object of type T, looked up again once the cached one
/// is destroyed.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (T)FindObjectOfType(typeof(T));
				if (_instance == null)
				{
					Debug.LogError(typeof(T) + "がシーンに存在しません。");
				}
			}
			return _instance;
		}
	}
}
