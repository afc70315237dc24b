// Stand-in for the OpenIAB billing plug-in's events (OnePF.OpenIABEventManager), raised by the
// OpenIAB stand-in (billing is supported; an inventory query and a consume never fail), plus its
// Inventory and Purchase.
using System;
using System.Collections.Generic;

namespace OnePF
{
	public static class OpenIABEventManager
	{
		public static event Action billingSupportedEvent;
		/// <summary>
		/// Handlers added to this event and the other two failure events are dropped, so none of
		/// them is ever called.
		/// </summary>
		public static event Action<string> billingNotSupportedEvent { add { } remove { } }
		public static event Action<Inventory> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent { add { } remove { } }
		public static event Action<Purchase> purchaseSucceededEvent;
		public static event Action<int, string> purchaseFailedEvent;
		public static event Action<Purchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent { add { } remove { } }

		internal static void RaiseBillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
		internal static void RaiseQueryInventorySucceeded(Inventory i) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(i); }
		internal static void RaisePurchaseSucceeded(Purchase p) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(p); }
		internal static void RaisePurchaseFailed(int code, string message) { if (purchaseFailedEvent != null) purchaseFailedEvent(code, message); }
		internal static void RaiseConsumePurchaseSucceeded(Purchase p) { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(p); }
	}

	public class Inventory
	{
		readonly List<Purchase> purchases;

		public Inventory(List<Purchase> purchases) { this.purchases = purchases; }

		public List<string> GetAllOwnedSkus() { return purchases.ConvertAll(p => p.Sku); }

		public List<Purchase> GetAllPurchases() { return new List<Purchase>(purchases); }
	}

	public class Purchase
	{
		/// <summary>
		/// Only the sku is kept; the real Purchase also carries the store's order id, token and
		/// developer payload.
		/// </summary>
		public string Sku { get; private set; }

		public Purchase(string sku) { Sku = sku; }

		public override string ToString() { return "Purchase " + Sku; }
	}
}
