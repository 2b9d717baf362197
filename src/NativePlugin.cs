using UnityEngine;

/// <summary>
/// Base of the native wrappers; only a wrapper given a class name makes its own Android object.
/// </summary>
public class NativePlugin : MonoBehaviour
{
	protected AndroidJavaObject _androidPlugin;

	/// <summary>
	/// Native callbacks go to the named object, or to this one when the name is null.
	/// </summary>
	protected void Init(string callbackObjectName, string androidClassName)
	{
		if (string.IsNullOrEmpty(androidClassName))
		{
			return;
		}
		_androidPlugin = new AndroidJavaObject(androidClassName, callbackObjectName ?? base.gameObject.name);
	}
}
