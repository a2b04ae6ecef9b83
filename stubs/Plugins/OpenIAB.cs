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

		// A copy, so a caller may consume while it walks the list.
		public Inventory(List<Purchase> purchases)
		{
			this.purchases = new List<Purchase>(purchases);
		}

		public List<Purchase> GetAllPurchases()
		{
			return purchases;
		}
	}

	// Plain delegate fields, so the billing stand-in below can raise them.
	public static class OpenIABEventManager
	{
		public static Action billingSupportedEvent;
		public static Action<string> billingNotSupportedEvent;
		public static Action<Inventory> queryInventorySucceededEvent;
		public static Action<string> queryInventoryFailedEvent;
		public static Action<Purchase> purchaseSucceededEvent;
		public static Action<int, string> purchaseFailedEvent;
		public static Action<Purchase> consumePurchaseSucceededEvent;
		public static Action<string> consumePurchaseFailedEvent;
	}

	public static class OpenIAB
	{
		// Purchases made and not yet consumed; only completePurchaseForTest adds to it.
		static List<Purchase> owned = new List<Purchase>();

		// Owned purchases last until the engine is reset, so one test's purchase cannot reach the next.
		static OpenIAB()
		{
			EngineHost.OnReset += () => owned.Clear();
		}

		public static void init(Options options)
		{
			OpenIABEventManager.billingNotSupportedEvent?.Invoke("no store here");
		}

		public static void purchaseProduct(string sku, string payload)
		{
			Debug.Log("Billing: purchase of " + sku + " failed (no store here)");
			OpenIABEventManager.purchaseFailedEvent?.Invoke(-1, "no store here");
		}

		public static void queryInventory()
		{
			OpenIABEventManager.queryInventorySucceededEvent?.Invoke(new Inventory(owned));
		}

		public static void consumeProduct(Purchase purchase)
		{
			if (purchase != null && owned.Remove(purchase))
				OpenIABEventManager.consumePurchaseSucceededEvent?.Invoke(purchase);
			else
				OpenIABEventManager.consumePurchaseFailedEvent?.Invoke("not owned");
		}

		// For tests only: the one way a purchase succeeds.
		public static void completePurchaseForTest(string sku)
		{
			Purchase purchase = new Purchase(sku);
			owned.Add(purchase);
			OpenIABEventManager.purchaseSucceededEvent?.Invoke(purchase);
		}
	}
}
