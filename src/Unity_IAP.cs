using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// In-app purchases: asks billing for each product and, once paid, hands it to the screen that
/// sells it. An unpaid purchase changes nothing.
/// </summary>
public class Unity_IAP : MonoBehaviour
{
	public void BuyNow_World_6()
	{
		if (Buy("world_6"))
		{
			FindObjectOfType<MainMenu>().Level6PurchaseCallback();
		}
	}
	public void BuyNow_Super_Pack()
	{
		Buy_Store_Item("super_pack",Store.PurchasableItems.SuperPack);
	}
	public void BuyNow_Exclusive_Set()
	{
		Buy_Store_Item("exclusive_set",Store.PurchasableItems.Exclusive);
	}
	public void BuyNow_Coins_500()
	{
		Buy_Store_Item("coins_500",Store.PurchasableItems.Coins500);
	}
	public void BuyNow_Coins_1000()
	{
		Buy_Store_Item("coins_1000",Store.PurchasableItems.Coins1000);
	}
	public void BuyNow_No_Ads()
	{
		Buy_Store_Item("no_ads",Store.PurchasableItems.NoAds);
	}
	public void BuyNow_UnlockAll()
	{
		if (Buy("unlock_all"))
		{
			// Store.Start reads this flag to grant the unlock again on every visit.
			PlayerPrefs.SetInt("UnlockAll",1);
			PlayerPrefs.Save();
			FindObjectOfType<Store>().OnBuy_UnlockAll();
		}
	}
	void Buy_Store_Item(string productId,Store.PurchasableItems item)
	{
		if (Buy(productId))
		{
			FindObjectOfType<Store>().PurchaseCallBack(item);
		}
	}
	bool Buy(string productId)
	{
		if (Billing.Purchase(productId))
		{
			return true;
		}
		print("Purchase failed: "+productId);
		return false;
	}
}
