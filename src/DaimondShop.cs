/*
 * Turns presses on the ShopButtons list into in-app purchase requests through OpenIAB. It also
 * shows a purchase-complete panel with a count when run is called. Update polls the buttons each
 * frame and passes the first pressed index to Buy. Indices 0 to 3 request the product IDs given as
 * literal strings, 4 hides the shop, and any other index does nothing. The shop deactivates itself
 * in Start, so it stays hidden until enabled elsewhere, and each enable hides BuyComplete again.
 */
using System.Collections.Generic;
using UnityEngine;

public class DaimondShop : MonoBehaviour
{
	private const string SKU_300 = "com.bratetia.tntkart.gold100";

	private const string SKU_500 = "com.bratetia.tntkart.gold300";

	private const string SKU_800 = "com.bratetia.tntkart.gold1000";

	private const string SKU_1200 = "com.bratetia.tntkart.gold2000";

	public List<KButton> ShopButtons;

	public GameObject BuyComplete;

	public tk2dTextMesh counter;

	private UnityEngine.Vector2 m_mousePos;

	private string test = string.Empty;

    private void Awake()
    {
    }

	public void run(int count)
	{
		BuyComplete.SetActive(true);
		UnityEngine.Debug.Log(count);
		counter.text = count.ToString();
		counter.Commit();
		PlayerPrefs.SetInt("No", 1);
	}

	private void Start()
	{
		base.gameObject.SetActive(false);
	}

	private void OnEnable()
	{
		BuyComplete.SetActive(false);
	}

	private void Update()
	{
		for (int i = 0; i < ShopButtons.Count; i++)
		{
			if (ShopButtons[i].State == StateButton.Pressed)
			{
				test = "PRESS";
				Buy(i);
				test = "Work?";
				// Stopping at the first pressed button means at most one purchase request is made
				// per frame.
				break;
			}
		}
	}

	private void Buy(int index)
	{
		switch (index)
		{
		case 0:
			UnityEngine.Debug.Log("hi");
			OnePF.OpenIAB.purchaseProduct("com.bratetia.tntkart.gold100", string.Empty);
			break;
		case 1:
			OnePF.OpenIAB.purchaseProduct("com.bratetia.tntkart.gold300", string.Empty);
			break;
		case 2:
			OnePF.OpenIAB.purchaseProduct("com.bratetia.tntkart.gold1000", string.Empty);
			break;
		case 3:
			OnePF.OpenIAB.purchaseProduct("com.bratetia.tntkart.gold2000", string.Empty);
			break;
		case 4:
			base.gameObject.SetActive(false);
			break;
		}
	}
}
