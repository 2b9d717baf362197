/*
 * Singleton front end for purchases. Awake prepares PurchaseInfo before creating the plugin and
 * requesting item info, and the private string handlers turn native results into callbacks.
 * Purchase keeps one success callback and one failure callback, so starting a second purchase
 * replaces any that are still pending.
 */
using System;
using UnityEngine;

public class PurchaseManager : SingletonMonoBehaviour<PurchaseManager>
{
	private PurchasePlugin _purchasePlugin;

	private Action<PurchaseInfo.ItemInfo> _onSuccess;

	private Action _onFailed;

	private void Awake()
	{
		if (this != SingletonMonoBehaviour<PurchaseManager>.Instance)
		{
			UnityEngine.Object.Destroy(base.gameObject);
			return;
		}
		PurchaseInfo.Init();
		_purchasePlugin = base.gameObject.AddComponent<PurchasePlugin>();
		_purchasePlugin.Init();
		_purchasePlugin.GetItemInfo();
	}

	private void SetItemInfo(string itemInfo)
	{
		Debug.Log("SetItemInfo : " + itemInfo);
		// For example, "chibicrashers_item1#$0.99#Title#Text" splits into the four fields
		// PurchaseInfo expects.
		string[] array = itemInfo.Split("#");
		PurchaseInfo.SetItemInfo(array);
	}

	private void FailedToPurchase(string itemID)
	{
		Debug.Log("課金失敗");
		if (_onFailed != null)
		{
			_onFailed();
		}
	}

	private void SuccessToPurchase(string itemID)
	{
		Debug.Log("課金成功");
		if (_onSuccess != null)
		{
			// The reported item ID is mapped back to the enum, and its stored info is passed to
			// the callback.
			_onSuccess(PurchaseInfo.GetItemInfo(TypeData.KeyToType<PurchaseInfo.PurchaseItem>(itemID)));
		}
	}

	public void Purchase(PurchaseInfo.PurchaseItem purchaseItem, Action<PurchaseInfo.ItemInfo> onSuccess = null, Action onFailed = null)
	{
		_onSuccess = onSuccess;
		_onFailed = onFailed;
		_purchasePlugin.Purchase(purchaseItem);
	}
}
