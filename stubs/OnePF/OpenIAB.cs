// Stand-in for the OpenIAB billing plug-in (OnePF.OpenIAB): no store. It answers unpaid: a
// purchase fails and a restore (queryInventory) finds no purchase. Only a test's own call records a
// purchase, with OpenIAB.SetPurchased(sku): that sku then buys and restores successfully.
using System.Collections.Generic;
using UnityEngine;

namespace OnePF
{
	public static class OpenIAB
	{
		static readonly List<string> paid = new List<string>();
		static readonly List<Purchase> owned = new List<Purchase>();

		/// <summary>Host hook (tests only): the user has paid for this sku.</summary>
		public static void SetPurchased(string sku)
		{
			if (!paid.Contains(sku)) paid.Add(sku);
			if (!owned.Exists(p => p.Sku == sku)) owned.Add(new Purchase(sku));
		}

		/// <summary>Host hook (tests only): forget every purchase (EngineHost.Reset does it too).</summary>
		public static void ClearPurchases()
		{
			paid.Clear();
			owned.Clear();
		}

		public static void mapSku(string sku, string storeName, string storeSku) { }

		public static void init(Options options)
		{
			OpenIABEventManager.RaiseBillingSupported();
		}

		public static void queryInventory()
		{
			Debug.Log("OpenIAB: query inventory, " + owned.Count + " purchase(s)");
			OpenIABEventManager.RaiseQueryInventorySucceeded(new Inventory(new List<Purchase>(owned)));
		}

		public static void purchaseProduct(string sku, string developerPayload)
		{
			Debug.Log("OpenIAB: purchase " + sku);
			if (paid.Contains(sku))
			{
				if (!owned.Exists(p => p.Sku == sku)) owned.Add(new Purchase(sku));
				OpenIABEventManager.RaisePurchaseSucceeded(new Purchase(sku));
			}
			else
				OpenIABEventManager.RaisePurchaseFailed(1, "Purchase not paid");
		}

		public static void consumeProduct(Purchase purchase)
		{
			owned.RemoveAll(p => p.Sku == purchase.Sku);
			OpenIABEventManager.RaiseConsumePurchaseSucceeded(purchase);
		}

		public static void restoreTransactions()
		{
			Debug.Log("OpenIAB: restore transactions, " + owned.Count + " purchase(s)");
		}
	}

	public static class OpenIAB_Android { public const string STORE_GOOGLE = "com.google.play"; }
	public static class OpenIAB_iOS { public const string STORE = "appstore"; }
	public static class OpenIAB_WP8 { public const string STORE = "wp8"; }

	public enum OptionsVerifyMode { VERIFY_EVERYTHING }
	public enum SearchStrategy { INSTALLER_THEN_BEST_FIT }

	public class Options
	{
		public int checkInventoryTimeoutMs;
		public int discoveryTimeoutMs;
		public bool checkInventory;
		public OptionsVerifyMode verifyMode;
		public string[] prefferedStoreNames;
		public string[] availableStoreNames;
		public Dictionary<string, string> storeKeys;
		public SearchStrategy storeSearchStrategy;
	}
}
