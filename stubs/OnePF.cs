// Stand-in for the OnePF OpenIAB billing plugin: no store and no payment, so purchases fail; only a test may mark a product bought.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace OnePF
{
	public enum OptionsVerifyMode
	{
		VERIFY_EVERYTHING
	}

	public enum SearchStrategy
	{
		INSTALLER_THEN_BEST_FIT
	}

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

	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public class Purchase
	{
		public string Sku { get; private set; }
		public string DeveloperPayload { get; private set; }

		public Purchase(string sku, string developerPayload)
		{
			Sku = sku;
			DeveloperPayload = developerPayload;
		}
	}

	public class Inventory
	{
		readonly Dictionary<string, Purchase> purchases;

		public Inventory(Dictionary<string, Purchase> purchases)
		{
			this.purchases = purchases;
		}

		// The owned purchase of this product, or null.
		public Purchase GetPurchase(string sku)
		{
			Purchase purchase;
			if (sku != null && purchases.TryGetValue(sku, out purchase))
				return purchase;
			return null;
		}
	}

	public static class OpenIABEventManager
	{
		public static event Action<Inventory> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
#pragma warning disable 0067
		// Never raised: the stand-in store takes no payment.
		public static event Action<Purchase> purchaseSucceededEvent;
#pragma warning restore 0067
		public static event Action<int, string> purchaseFailedEvent;
		public static event Action<Purchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		// The plugin delivers its events as Unity messages, so an exception in a handler is logged,
		// as Unity does, and does not reach the caller.
		static void Deliver(Action raise)
		{
			try { raise(); }
			catch (Exception e) { Debug.LogException(e); }
		}

		internal static void RaiseQueryInventorySucceeded(Inventory inventory)
		{
			if (queryInventorySucceededEvent != null) Deliver(() => queryInventorySucceededEvent(inventory));
		}

		internal static void RaiseQueryInventoryFailed(string error)
		{
			if (queryInventoryFailedEvent != null) Deliver(() => queryInventoryFailedEvent(error));
		}

		internal static void RaisePurchaseFailed(int errorCode, string error)
		{
			if (purchaseFailedEvent != null) Deliver(() => purchaseFailedEvent(errorCode, error));
		}

		internal static void RaiseConsumePurchaseSucceeded(Purchase purchase)
		{
			if (consumePurchaseSucceededEvent != null) Deliver(() => consumePurchaseSucceededEvent(purchase));
		}

		internal static void RaiseConsumePurchaseFailed(string error)
		{
			if (consumePurchaseFailedEvent != null) Deliver(() => consumePurchaseFailedEvent(error));
		}
	}

	// Events are raised at once, inside the call. Nothing here ever marks a product bought:
	// purchaseProduct always answers unpaid, and only MarkBoughtForTest adds an owned purchase.
	public static class OpenIAB
	{
		const int UNPAID_ERROR = 1;

		static bool initialized;
		static readonly Dictionary<string, Purchase> owned = new Dictionary<string, Purchase>();

		internal static void Reset() { initialized = false; owned.Clear(); }

		public static void init(Options options)
		{
			initialized = true;
			Debug.Log("OpenIAB: init (stand-in store, no payments)");
		}

		public static void purchaseProduct(string sku)
		{
			if (!initialized)
			{
				OpenIABEventManager.RaisePurchaseFailed(UNPAID_ERROR, "Billing is not initialized");
				return;
			}
			OpenIABEventManager.RaisePurchaseFailed(UNPAID_ERROR, "Not paid: " + sku + " (the stand-in store takes no payment)");
		}

		// Every owned purchase is in the inventory, whichever products are asked for.
		public static void queryInventory(string[] skus)
		{
			if (!initialized)
			{
				OpenIABEventManager.RaiseQueryInventoryFailed("Billing is not initialized");
				return;
			}
			OpenIABEventManager.RaiseQueryInventorySucceeded(new Inventory(new Dictionary<string, Purchase>(owned)));
		}

		public static void consumeProduct(Purchase purchase)
		{
			if (!initialized)
			{
				OpenIABEventManager.RaiseConsumePurchaseFailed("Billing is not initialized");
				return;
			}
			if (purchase == null || purchase.Sku == null || !owned.ContainsKey(purchase.Sku))
			{
				OpenIABEventManager.RaiseConsumePurchaseFailed("Item not owned: " + (purchase == null ? "null" : purchase.Sku));
				return;
			}
			owned.Remove(purchase.Sku);
			OpenIABEventManager.RaiseConsumePurchaseSucceeded(purchase);
		}

		// TEST ONLY: stands for a payment the test itself makes. After this, queryInventory returns
		// an owned purchase of the product until consumeProduct consumes it. Never called by the
		// stand-in or the game.
		public static void MarkBoughtForTest(string sku)
		{
			owned[sku] = new Purchase(sku, "");
		}
	}
}
