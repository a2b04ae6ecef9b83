// Stand-in for the in-app billing plugin (not available here): answers unpaid; a purchase succeeds only through completePurchaseForTest.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace OnePF
{
	public enum SearchStrategy
	{
		INSTALLER_THEN_BEST_FIT
	}

	public enum OptionsVerifyMode
	{
		VERIFY_SKIP
	}

	public class Options
	{
		public SearchStrategy storeSearchStrategy;
		public bool checkInventory;
		public string[] availableStoreNames;
		public string[] prefferedStoreNames;
		public Dictionary<string, string> storeKeys;
		public OptionsVerifyMode verifyMode;
	}

	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public class Purchase
	{
		public Purchase(string sku)
		{
			Sku = sku;
			PurchaseState = 0;
		}

		public string Sku { get; private set; }

		// 0 means purchased.
		public int PurchaseState { get; private set; }

		public override string ToString()
		{
			return "Purchase(Sku=" + Sku + ", PurchaseState=" + PurchaseState + ")";
		}
	}

	public class Inventory
	{
		List<Purchase> purchases;

		public Inventory(List<Purchase> purchases)
		{
			this.purchases = new List<Purchase>(purchases);
		}

		// A copy, so a caller may consume while it walks the list.
		public List<Purchase> GetAllPurchases()
		{
			return new List<Purchase>(purchases);
		}
	}

	public static class OpenIABEventManager
	{
		// billingSupportedEvent and queryInventoryFailedEvent are never raised here: billing is never supported and the inventory query never fails.
#pragma warning disable 0067
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<Inventory> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<Purchase> purchaseSucceededEvent;
		public static event Action<int, string> purchaseFailedEvent;
		public static event Action<Purchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;
#pragma warning restore 0067

		internal static void RaiseBillingNotSupported(string error)
		{
			Action<string> handler = billingNotSupportedEvent;
			if (handler != null)
				handler(error);
		}

		internal static void RaiseQueryInventorySucceeded(Inventory inventory)
		{
			Action<Inventory> handler = queryInventorySucceededEvent;
			if (handler != null)
				handler(inventory);
		}

		internal static void RaisePurchaseSucceeded(Purchase purchase)
		{
			Action<Purchase> handler = purchaseSucceededEvent;
			if (handler != null)
				handler(purchase);
		}

		internal static void RaisePurchaseFailed(int errorCode, string error)
		{
			Action<int, string> handler = purchaseFailedEvent;
			if (handler != null)
				handler(errorCode, error);
		}

		internal static void RaiseConsumePurchaseSucceeded(Purchase purchase)
		{
			Action<Purchase> handler = consumePurchaseSucceededEvent;
			if (handler != null)
				handler(purchase);
		}

		internal static void RaiseConsumePurchaseFailed(string error)
		{
			Action<string> handler = consumePurchaseFailedEvent;
			if (handler != null)
				handler(error);
		}
	}

	public static class OpenIAB
	{
		// Purchases made and not yet consumed; only completePurchaseForTest adds to it.
		static List<Purchase> owned = new List<Purchase>();

		public static void init(Options options)
		{
			OpenIABEventManager.RaiseBillingNotSupported("no store here");
		}

		public static void purchaseProduct(string sku, string payload)
		{
			Debug.Log("Billing: purchase of " + sku + " failed (no store here)");
			OpenIABEventManager.RaisePurchaseFailed(-1, "no store here");
		}

		public static void queryInventory()
		{
			OpenIABEventManager.RaiseQueryInventorySucceeded(new Inventory(owned));
		}

		public static void consumeProduct(Purchase purchase)
		{
			if (purchase != null && owned.Remove(purchase))
				OpenIABEventManager.RaiseConsumePurchaseSucceeded(purchase);
			else
				OpenIABEventManager.RaiseConsumePurchaseFailed("not owned");
		}

		// For tests only: the one way a purchase succeeds.
		public static void completePurchaseForTest(string sku)
		{
			Purchase purchase = new Purchase(sku);
			owned.Add(purchase);
			OpenIABEventManager.RaisePurchaseSucceeded(purchase);
		}
	}
}
