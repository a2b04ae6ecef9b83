// Scene 2: the level menu (five level entries a page, normal and hard mode) and, off to the right
// at x 30 where the camera moves while one is open, the kart shop, the upgrade shop and the gold shop.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	static void BuildLevelMenu()
	{
		// Kit.Cam places this camera at z -10, the same depth that TargetPos keeps when the camera
		// moves over to the shops.
		Camera cam = Kit.Cam("Main Camera", 0, 0);

		// The menu page: entries 0..4, each a normal node on top and a hard-mode node under it.
		GameObject menuObj = Kit.Obj("LevelMenu");
		LevelMenu menu = menuObj.AddComponent<LevelMenu>();
		// With five entries a page, 20 levels make four pages.
		menu.TotalLevels = 20;
		menu.m_Camera = cam.gameObject;
		// The gold, kart and upgrade shops are built at x 30, so the camera centres on them there,
		// and z -10 keeps the camera's own depth.
		menu.TargetPos = new Vector3(30, 0, -10);
		menu.levels = new MenuLevelData[5];
		for (int i = 0; i < 5; i++)
		{
			// Entries sit 3 units apart, so i from 0 to 4 gives x -6, -3, 0, 3 and 6.
			GameObject entry = Kit.Obj("Entry" + i, menuObj, -6 + 3 * i, 0);
			MenuLevelData data = entry.AddComponent<MenuLevelData>();
			data.LevelNr = i;
			data.Normal = LevelNode("Normal" + i, entry, 1.5f);
			// Both nodes are 2 x 2 buttons. The normal one spans y 0.5 to 2.5 and the hard one
			// spans y -2 to 0, which leaves half a unit between them.
			data.HardMode = LevelNode("Hard" + i, entry, -1);
			// The hard node keeps its own label; only the normal node is numbered.
			data.HardMode.OverideNumber = false;
			// The shadow text gets the same label, so the two texts match.
			data.HardMode.textNR.text = data.HardMode.textNR2.text = "Hard";
			menu.levels[i] = data;
		}
		menu.MenuButton = Kit.Button("MenuButton", menuObj, -6.5f, 4);
		menu.ShopMenuButton = Kit.Button("ShopButton", menuObj, 6.5f, 4);
		menu.next = Kit.Button("NextPage", menuObj, 6.5f, -3.5f);
		menu.prev = Kit.Button("PrevPage", menuObj, -6.5f, -3.5f);
		menu.prev.gameObject.SetActive(false);
		// Opens covered and uncovers.
		menu.trans = Kit.Fade("Transition", menuObj, true);
		menu.trans.playOnEnable = true;

		// The gold shop: its panel (DaimondShop hides itself in Start) over the other shops.
		GameObject goldObj = Kit.Obj("DaimondShop", null, 30, 0);
		DaimondShop gold = goldObj.AddComponent<DaimondShop>();
		gold.ShopButtons = new List<KButton>();
		foreach (string b in new[] { "Buy100", "Buy300", "Buy1000", "Buy2000" })
			gold.ShopButtons.Add(Kit.Button(b, goldObj, -4.5f + 3 * gold.ShopButtons.Count, 1));
		// The close button joins the list after the four buy buttons, as its fifth entry.
		gold.ShopButtons.Add(Kit.Button("GoldClose", goldObj, 0, -2));
		gold.BuyComplete = Kit.Obj("BuyComplete", goldObj, 0, -0.5f);
		// The count is a child of BuyComplete, so it is shown and hidden along with it.
		gold.counter = Kit.Text("GoldCount", gold.BuyComplete, 0, 0);

		// The kart shop.
		GameObject shopObj = Kit.Obj("KartShop", null, 30, 0);
		KartShop shop = shopObj.AddComponent<KartShop>();
		// The kart bodies and the slide object go under an inactive holder, so they never run
		// themselves.
		GameObject prefabs = Kit.Prefabs("KartPrefabs");
		shop.animationObject = Kit.Obj("KartSlide", prefabs, 30, 0);
		shop.animationObject.AddComponent<Animation>();
		shop.carts = Kit.Obj("Carts", shopObj).AddComponent<Carts>();
		shop.carts.carts = new List<CartData>();
		string[] names = { "Wooden kart", "Iron kart", "Gold kart" };
		int[] costs = { 0, 300, 1000 };
		// Names and costs are paired by index, and the loop runs over names, so costs needs at
		// least as many entries. The wooden kart costs 0.
		for (int i = 0; i < names.Length; i++)
		{
			GameObject kart = Kit.Obj("Kart" + i, prefabs);
			Kit.Sprite(kart, 3, 2);
			CartData data = kart.AddComponent<CartData>();
			data.name = names[i];
			data.cost = costs[i];
			shop.carts.carts.Add(data);
		}
		// These four are held buttons, each under its own holder object, while the power shop and
		// back buttons are plain buttons.
		shop.Next = Kit.HeldButton("KartNext", shopObj, 5, 0);
		shop.Prev = Kit.HeldButton("KartPrev", shopObj, -5, 0);
		shop.BuyButton = Kit.HeldButton("BuyKart", shopObj, -2, -3.5f);
		shop.SelectButton = Kit.HeldButton("SelectKart", shopObj, 2, -3.5f);
		shop.PowerShopButton = Kit.Button("PowerShopButton", shopObj, 6, -4);
		shop.BackButton = Kit.Button("KartShopBack", shopObj, -6, 4);
		shop.KartName = Kit.Text("KartName", shopObj, 0, 2.5f);
		shop.Owned = Kit.Obj("Owned", shopObj, 0, -2);
		// Owned and KostObjekt share the same spot, 0, -2, under the shop.
		shop.KostObjekt = Kit.Obj("KostObjekt", shopObj, 0, -2);
		shop.Kost = Kit.Text("Kost", shop.KostObjekt, 0, 0);
		shop.TotalCoins = Kit.Text("KartCoins", shopObj, 3, 4);
		shop.TopBerg = Kit.Obj("TopBerg", shopObj, 0, -4.5f);
		Kit.Sprite(shop.TopBerg, 15, 1);
		// The kart shop and the upgrade shop both point at the same gold shop object.
		shop.MoreCoins = goldObj;

		// The upgrade shop (PowerShop): 0 the throw slow-motion, 1 the coin magnet.
		GameObject upObj = Kit.Obj("KartUpgrade", null, 30, 0);
		KartUpgrade up = upObj.AddComponent<KartUpgrade>();
		up.m_upgrade = new List<KartUpgradeItem>();
		string[] upNames = { "Slow motion", "Magnet" };
		string[] upInfo = { "Longer slow motion while aiming a throw.", "Coins fly to the kart from further away." };
		for (int i = 0; i < upNames.Length; i++)
		{
			// Rows are 3 units apart: y 1.5 for slow motion and y -1.5 for the magnet.
			float y = 1.5f - 3 * i;
			KartUpgradeItem item = new KartUpgradeItem();
			item.name = upNames[i];
			item.info = upInfo[i];
			// This gives 50 for slow motion and 100 for the magnet.
			item.Cost = 50 + 50 * i;
			item.Info = Kit.Button("Info" + i, upObj, -6.5f, y);
			item.m_Total = Kit.Text("Total" + i, upObj, -4, y);
			item.m_Max = Kit.Text("Max" + i, upObj, -2.5f, y, "10");
			// The cost text sits at the origin of its own holder.
			item.m_cost = Kit.Text("Cost" + i, Kit.Obj("CostHolder" + i, upObj, 0, y), 0, 0);
			item.Uppgrade = Kit.HeldButton("Upgrade" + i, upObj, 3.5f, y);
			up.m_upgrade.Add(item);
		}
		up.infoScreen = Kit.Obj("InfoScreen", upObj).AddComponent<ShopInfoText>();
		up.infoScreen.upperText = Kit.Text("InfoName", up.infoScreen.gameObject, 0, 2);
		up.infoScreen.InfoText = Kit.Text("InfoText", up.infoScreen.gameObject, 0, 0.5f);
		up.infoScreen.button = Kit.Button("InfoClose", up.infoScreen.gameObject, 0, -4);
		up.infoScreen.gameObject.SetActive(false);
		// The kart shop and the upgrade shop reference each other, here and through shop.PowerShop
		// below.
		up.KartShop = shopObj;
		up.KartShopButton = Kit.Button("ToKartShop", upObj, 6, -4);
		up.BackButton = Kit.Button("UpgradeBack", upObj, -6, 4);
		up.cointText = Kit.Text("UpgradeCoins", upObj, 3, 4);
		up.MoreCoins = goldObj;
		shop.PowerShop = upObj;

		// The gold shop's opener: the gold buttons in both shops.
		OpenGameShop opener = Kit.Obj("OpenGameShop").AddComponent<OpenGameShop>();
		// Each gold button is a child of its shop, at local 5, 4, so it is hidden along with that
		// shop.
		opener.buttons = new List<KButton> { Kit.Button("KartShopGold", shopObj, 5, 4), Kit.Button("UpgradeGold", upObj, 5, 4) };
		opener.GameShop = goldObj;
		// The loading text sits at the root rather than under either shop, so deactivating the
		// shops does not affect it.
		opener.LoadingText = Kit.Text("LoadingText", null, 30, 0, "Loading...").gameObject;
		opener.LoadingText.SetActive(false);

		menu.ShopObject = shopObj;
		menu.ShopObject2 = upObj;
		// The two shops are deactivated only after all their children and links are made. The gold
		// shop is left active here.
		shopObj.SetActive(false);
		upObj.SetActive(false);
	}

	/// <summary>A level button with its number (and shadow) and three stars.</summary>
	static LevelNodeInfo LevelNode(string name, GameObject entry, float y)
	{
		KButton button = Kit.Button(name, entry, 0, y, 2, 2);
		LevelNodeInfo node = button.gameObject.AddComponent<LevelNodeInfo>();
		node.button = button;
		node.Active = true;
		node.BlackColor = Color.black;
		node.StarColor = Color.yellow;
		// The shadow sits 0.05 to the right of the number and 0.05 below it.
		node.textNR = Kit.Text(name + "Nr", button.gameObject, 0, 0.2f);
		node.textNR2 = Kit.Text(name + "NrShadow", button.gameObject, 0.05f, 0.15f);
		node.starsSprite = new SpriteRenderer[3];
		for (int i = 0; i < 3; i++)
			node.starsSprite[i] = Kit.Sprite(Kit.Obj(name + "Star" + i, button.gameObject, -0.6f + 0.6f * i, -0.7f), 0.5f, 0.5f);
		return node;
	}
}
