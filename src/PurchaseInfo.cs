/*
 * Stores store item details, received as string arrays, keyed by the PurchaseItem enum, and
 * attaches a fixed value to each item. Init must run before SetItemInfo or GetItemInfo because
 * both use the dictionary it creates. PurchaseManager.Awake makes that call.
 */
using System.Collections.Generic;
using UnityEngine;

public static class PurchaseInfo
{
	public enum PurchaseItem
	{
		chibicrashers_item1,
		chibicrashers_item2
	}

	public struct ItemInfo
	{
		public string PriceText;

		public string Title;

		public string Description;

		public int Value;

		/// <summary>
		/// Value stays 0 for any item missing from VALUE_DICT. Item1 gets 50 and item2 gets 100.
		/// </summary>
		public ItemInfo(PurchaseItem purchaseItem, string priceText, string title, string description)
		{
			PriceText = priceText;
			Title = title;
			Description = description;
			Value = 0;
			if (VALUE_DICT.ContainsKey(purchaseItem))
			{
				Value = VALUE_DICT[purchaseItem];
			}
		}
	}

	private static readonly Dictionary<PurchaseItem, int> VALUE_DICT;

	private static Dictionary<PurchaseItem, ItemInfo> _itemInfoDict;

	static PurchaseInfo()
	{
		Dictionary<PurchaseItem, int> dictionary = new Dictionary<PurchaseItem, int>();
		dictionary.Add(PurchaseItem.chibicrashers_item1, 50);
		dictionary.Add(PurchaseItem.chibicrashers_item2, 100);
		VALUE_DICT = dictionary;
	}

	public static void Init()
	{
		_itemInfoDict = new Dictionary<PurchaseItem, ItemInfo>();
	}

	public static void SetItemInfo(string[] itemInfoArray)
	{
		// Index 0 is the item key, followed by price text, title and description. Entries past
		// index 3 are ignored, and a repeated key overwrites the earlier info.
		if (itemInfoArray.Length < 4)
		{
			Debug.Log("Itemの情報が足りません");
			return;
		}
		string key = itemInfoArray[0];
		string priceText = itemInfoArray[1];
		string title = itemInfoArray[2];
		string description = itemInfoArray[3];
		PurchaseItem purchaseItem = TypeData.KeyToType<PurchaseItem>(key);
		ItemInfo value = new ItemInfo(purchaseItem, priceText, title, description);
		_itemInfoDict[purchaseItem] = value;
	}

	public static ItemInfo GetItemInfo(PurchaseItem purchaseItem)
	{
		if (_itemInfoDict.ContainsKey(purchaseItem))
		{
			return _itemInfoDict[purchaseItem];
		}
		// An item with no stored info gets empty texts but still a value of 50, because the
		// fallback is built as item1.
		return new ItemInfo(PurchaseItem.chibicrashers_item1, string.Empty, string.Empty, string.Empty);
	}
}
