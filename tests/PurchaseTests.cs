/*
 * Checks how PurchaseManager takes item details and purchase outcomes from the native side,
 * imitated here with SendMessage on its object. Details arrive as one '#'-separated string and are
 * read back through PurchaseInfo.GetItemInfo; the purchase callbacks fire only on a later success
 * or failure message.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PurchaseTests
{
	static GameObject Common
	{
		get { return SingletonMonoBehaviour<PurchaseManager>.Instance.gameObject; }
	}

	[Fact]
	public void ItemInfoFromTheNativeSideIsReadInItsOrder()
	{
		Play.Start();
		// Fields are item id, price text, title and description, in that order.
		Common.SendMessage("SetItemInfo", "chibicrashers_item1#¥120#Coins#Fifty coins");
		PurchaseInfo.ItemInfo info = PurchaseInfo.GetItemInfo(PurchaseInfo.PurchaseItem.chibicrashers_item1);
		Assert.Equal("¥120", info.PriceText);
		Assert.Equal("Coins", info.Title);
		Assert.Equal("Fifty coins", info.Description);
		Assert.Equal(50, info.Value);
	}

	[Fact]
	public void ShortItemInfoIsDroppedAndUnknownItemsHaveEmptyText()
	{
		Play.Start();
		// With only three fields the entry is dropped, leaving the price text empty while Value
		// still reads 50.
		Common.SendMessage("SetItemInfo", "chibicrashers_item2#¥240#Coins");
		PurchaseInfo.ItemInfo info = PurchaseInfo.GetItemInfo(PurchaseInfo.PurchaseItem.chibicrashers_item2);
		Assert.Equal(string.Empty, info.PriceText);
		Assert.Equal(50, info.Value);
	}

	[Fact]
	public void APurchaseSucceedsOrFailsOnlyWhenTheNativeSideSaysSo()
	{
		Play.Start();
		Common.SendMessage("SetItemInfo", "chibicrashers_item2#¥240#Coins#A hundred coins");
		List<int> values = new List<int>();
		int failures = 0;
		SingletonMonoBehaviour<PurchaseManager>.Instance.Purchase(PurchaseInfo.PurchaseItem.chibicrashers_item2, info => values.Add(info.Value), () => failures++);
		// A second with no reply from the native side triggers neither callback.
		Host.Run(1f);
		Assert.Empty(values);
		Assert.Equal(0, failures);
		Common.SendMessage("SuccessToPurchase", "chibicrashers_item2");
		Assert.Equal(new[] { 100 }, values);
		Common.SendMessage("FailedToPurchase", "chibicrashers_item2");
		Assert.Equal(1, failures);
	}
}
