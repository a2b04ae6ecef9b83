/*
 * Shows and hides a coin shop panel and runs in-app billing through OpenIAB, limited to the Google
 * Play store. Start configures and initialises billing and hides the panel, while OnEnable and
 * OnDisable attach and detach the billing handlers. The billing chain runs as follows:
 * billing-supported queries the inventory, each purchase found or newly succeeded is consumed, and
 * a successful consume grants coins by SKU. The OpenShop flag is shared between button handling,
 * the billing-supported handler and the display step in Update, which shows the panel and clears
 * the flag.
 */
using UnityEngine;
using OnePF;
using System.Collections.Generic;

public class OpenGameShop : MonoBehaviour
{
	public List<KButton> buttons;
	public GameObject GameShop;

	/// <summary>
	/// Each constant is matched against Purchase.Sku in both purchase handlers, and
	/// consumePurchaseSucceededEvent maps each one to a coin amount.
	/// </summary>
	private const string SKU_300 = "com.bratetia.tntkart.gold100";
	private const string SKU_500 = "com.bratetia.tntkart.gold300";
	private const string SKU_800 = "com.bratetia.tntkart.gold1000";
	private const string SKU_1200 = "com.bratetia.tntkart.gold2000";
	
	public GameObject LoadingText;
	private string DebugText = "llllllllllllsdasdasdasfasgsagafasfasdas";
	
	private bool OpenShop;
	private bool first ;

	void Awake()
	{
		OpenShop = false;	
	}

	// Use this for initialization
	void Start ()
	{
		OpenShop = false;	
		var options = new OnePF.Options();
		// Inventory is not checked at init and signature verification is skipped, so purchases are
		// only handled through the events below.
		options.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
		options.checkInventory = false;
		options.availableStoreNames = new string[] {OpenIAB_Android.STORE_GOOGLE};
		options.prefferedStoreNames = new string[] {OpenIAB_Android.STORE_GOOGLE};
		options.storeKeys = new Dictionary<string, string> {
			{OpenIAB_Android.STORE_GOOGLE, "YOUR_GOOGLE_PLAY_PUBLIC_KEY"}
		};

		options.verifyMode = OptionsVerifyMode.VERIFY_SKIP;
		OpenIAB.init(options);

		
		// The panel starts hidden whatever its state in the scene.
		GameShop.SetActive(false);	
	}
	
	void Update()
	{
		// A pressed button toggles the panel: while it is hidden, the button requests opening and
		// shows the loading text, and while it is shown, the button hides it at once.
		for(int i = 0; i < buttons.Count ;i++)
		{
			if(buttons[i].State == StateButton.Pressed)
			{
				if(!GameShop.activeInHierarchy)
				{
					if(!OpenShop)
					{
						OpenShop = true;
					}


					if (LoadingText) {
						LoadingText.SetActive (true);
					}
				}
				else
				{
					GameShop.SetActive(false);	
				}
			}
		}

		// The request is honoured in the same frame, so the loading text set above is turned off
		// again before it renders.
		if(OpenShop)
		{
			GameShop.SetActive(true);
			if (LoadingText) {
				LoadingText.SetActive (false);
			}
			OpenShop = false;
			
			Debug.Log ("OpenDaimondShop");
			
			FlurryAgent.Instance.logEvent("Menu_Shop_OpenDaimondShop");
		}

		// Escape closes an open panel and also clears any pending open request.
		if(GameShop.activeInHierarchy && Input.GetKeyDown(KeyCode.Escape) )
		{
			OpenShop = false;
			GameShop.SetActive(false);
			LoadingText.SetActive(false);
			
			FlurryAgent.Instance.logEvent("Menu_Shop_ExitDaimondShop");
			
		}
	}
	
	/// <summary>
	/// Each handler removed here matches one added in OnEnable, so a disabled object receives no
	/// billing callbacks.
	/// </summary>
	void OnDisable()
	{
		// Unsubscribe from all events
		OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	
	void OnEnable()
	{
//		 Subscribe for the events
		OpenIABEventManager.billingSupportedEvent 			+= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent 		+= billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent 	+= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent 		+= queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent 			+= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent 			+= purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent 	+= consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent 		+= consumePurchaseFailedEvent;
	}
	
	
	/// <summary>
	/// A supported billing service also opens the panel on the next Update and starts an inventory
	/// query.
	/// </summary>
	void billingSupportedEvent() 
	{
		DebugText = "billingSupportedEvent";
		OpenShop = true;
		OpenIAB.queryInventory();
	}
	
	void billingNotSupportedEvent(string error) 
	{
		DebugText = "billingNotSupportedEvent: " + error;
	}
	
	/// <summary>
	/// Every purchase in the inventory is consumed, so coins for it are granted through
	/// consumePurchaseSucceededEvent.
	/// </summary>
	void queryInventorySucceededEvent(Inventory inventory) 
	{
		List<Purchase> purchases = inventory.GetAllPurchases();
		DebugText = purchases.Count.ToString();
		for(int i = 0; i < purchases.Count ; i++)
		{
			DebugText += " "+purchases[i].PurchaseState;
			OpenIAB.consumeProduct(purchases[i]);
		}
	}
	
	void queryInventoryFailedEvent(string error) 
	{
		DebugText = "queryInventoryFailedEvent: " + error;
	}
	
	/// <summary>
	/// A successful purchase grants nothing here; it is consumed first, and coins follow only from
	/// the consume callback.
	/// </summary>
	void purchaseSucceededEvent(Purchase purchase) 
	{
		switch(purchase.Sku) {
		case SKU_300:
			OpenIAB.consumeProduct(purchase);
			return;
		case SKU_500:
			OpenIAB.consumeProduct(purchase);
			return;
		case SKU_800:
			OpenIAB.consumeProduct(purchase);
			break;
		case SKU_1200:
			OpenIAB.consumeProduct(purchase);
			break;
		default:
			Debug.LogWarning("Unknown SKU: " + purchase.Sku);
			break;
		}
		DebugText = "purchaseSucceededEvent: " + purchase;
		FlurryAgent.Instance.logEvent("Menu_Shop_BuyDaimondShop",new Dictionary<string,string>{{"purchase",purchase.Sku}});
	}
	
	void purchaseFailedEvent(int number, string error) 
	{
		DebugText = "purchaseFailedEvent: " + error;
	}
	
	/// <summary>
	/// Coins are granted by SKU: for example, SKU_300 adds 100 coins and passes 100 to
	/// DaimondShop.run, while SKU_1200 adds 2000. Unknown SKUs only log a warning.
	/// </summary>
	void consumePurchaseSucceededEvent(Purchase purchase)
	{
		
		DebugText = "consumePurchaseSucceededEvent: " + purchase;
		switch(purchase.Sku) {
		case SKU_300:
			WorldHelper.ChangeCoin(100);
			GameShop.GetComponent<DaimondShop>().run(100);
			break;
		case SKU_500:
			WorldHelper.ChangeCoin(300);
			GameShop.GetComponent<DaimondShop>().run(300);
			break;
		case SKU_800:
			WorldHelper.ChangeCoin(1000);
			GameShop.GetComponent<DaimondShop>().run(1000);
			break;
		case SKU_1200:
			WorldHelper.ChangeCoin(2000);
			GameShop.GetComponent<DaimondShop>().run(2000);
			break;
		default:
			Debug.LogWarning("Unknown SKU: " + purchase.Sku);
			break;
		}

	}
	
	void consumePurchaseFailedEvent(string error) 
	{	
		DebugText = "consumePurchaseFailedEvent: " + error;
	}
}
