using UnityEngine;

public static class GameObjectExtension
{
	public static void SetLayer(this GameObject gameObject, int layer, bool needSetChildrens)
	{
		gameObject.layer = layer;
		if (!needSetChildrens)
		{
			return;
		}
		foreach (Transform child in gameObject.transform)
		{
			child.gameObject.SetLayer(layer, true);
		}
	}
}
