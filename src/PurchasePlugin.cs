/*
 * Purchase plugin whose Purchase only logs the item name and whose GetItemInfo body is empty.
 */
using UnityEngine;

public class PurchasePlugin : NativePlugin
{
	public void Init()
	{
		Init(null, string.Empty);
	}

	public void GetItemInfo()
	{
	}

	public void Purchase(PurchaseInfo.PurchaseItem purchaseItem)
	{
		Debug.Log(purchaseItem.ToString());
	}
}
