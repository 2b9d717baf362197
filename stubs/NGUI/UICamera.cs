// Stand-in for NGUI's camera: the host passes each touch on with Notify; touches that hit no
// widget go to fallThrough.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
	}

	public static GameObject fallThrough;

	/// <summary>
	/// The positions of the fingers now on the screen, set by the host.
	/// </summary>
	public static readonly List<Vector2> touchPositions = new List<Vector2>();

	public static int touchCount { get { return touchPositions.Count; } }

	public static MouseOrTouch GetTouch(int id)
	{
		return new MouseOrTouch { pos = touchPositions[id] };
	}

	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go && go.activeInHierarchy)
		{
			go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
		}
	}
}
