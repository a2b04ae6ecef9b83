// Scene 2: the level pages, picking a level, the kart shop, the upgrades, the gold shop and the
// shop camera, and the rules they rest on.
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives scene 2, the level menu, with scripted taps and checks what it shows and what it saves in
/// PlayerPrefs. Open loads scene 0 before scene 2 and waits a second; OpenShop taps the shop button
/// and waits three seconds while the camera moves. Pref returns -1 for a missing key, so an unset
/// key is told apart from a saved 0. The last tests pin down single rules: a kart dearer than the
/// saved gold, the upgrade cap at ten, the saved page and the reopened gold shop.
/// </summary>
public class LevelMenuTests : Play
{
	/// <summary>Scene 0 for its kept object (music, effects), then the level menu, uncovered and its buttons awake.</summary>
	static void Open()
	{
		Load(0);
		Load(2);
		Run("wait 1");
	}

	static void OpenShop() { Run("tap ShopButton", "wait 3"); }

	static int Pref(string key) { return PlayerPrefs.GetInt(key, -1); }

	static bool Shown(string name) { return GameObject.Find(name) != null; }

	static string Text(string name) { return Find<tk2dTextMesh>(name).text; }

	[Fact]
	public void LevelPagesShowUnlockedLevelsWithStarsAndPage()
	{
		// Level 11 is reached; level 1 has 3 stars and level 3 has 2.
		PlayerPrefs.SetInt("CurrentLevel", 11);
		PlayerPrefs.SetInt("levelStars1", 3);
		PlayerPrefs.SetInt("levelStars3", 2);
		Open();
		Assert.True(Shown("Entry4"));
		// The first hard node holds level 2 and shows Hard instead of a number; the second hard
		// node stays hidden.
		Assert.True(Shown("Hard0"));
		Assert.False(Shown("Hard1"));
		Assert.Equal(2, Find<LevelNodeInfo>("Hard0").nr);
		Assert.Equal("Hard", Text("Hard0Nr"));
		// Normal1 is level 3 (tapping it picks 3): with 2 stars, star index 1 is yellow and index
		// 2 is black.
		SpriteRenderer[] stars = Find<LevelNodeInfo>("Normal1").starsSprite;
		Assert.Equal(Color.yellow, stars[1].color);
		Assert.Equal(Color.black, stars[2].color);
		Assert.False(Shown("PrevPage"));

		Run("tap NextPage");
		// Page 1 starts at 6; the saved-page test shows page 2 at 11 and page 3 at 16, so five
		// numbered levels per page.
		Assert.Equal("6", Text("Normal0Nr"));
		Assert.Equal("7", Text("Normal1Nr"));
		Assert.False(Shown("Entry2"));
		// The page shown is saved.
		Assert.Equal(1, Pref("CurrentLevelSide"));

		Run("wait 1", "tap PrevPage");
		Assert.Equal("1", Text("Normal0Nr"));
		Assert.Equal(0, Pref("CurrentLevelSide"));
	}

	[Fact]
	public void PickingALevelLoadsTheGameAndMenuGoesBack()
	{
		PlayerPrefs.SetInt("CurrentLevel", 2);
		Open();
		// MenuButton goes back to scene 1.
		Run("tap MenuButton", "wait 1");
		Assert.Equal(1, Application.loadedLevel);

		Load(2);
		// Normal1 picks level 3; the transition runs in scene 2, and scene 3 follows a second
		// later.
		Run("wait 1", "tap Normal1");
		Assert.Equal(3, WorldHelper.LevelPicked);
		Assert.True(Find<EMTransition>("Transition").State);
		Assert.Equal(2, Application.loadedLevel);
		Run("wait 1");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void KartShopBuysWithGoldAndSelectsAnOwnedKart()
	{
		PlayerPrefs.SetInt("TotalC", 500);
		Open();
		OpenShop();
		Assert.Equal("Wooden kart", Text("KartName"));
		// The first kart has no previous arrow.
		Assert.False(Shown("KartPrev"));
		Run("tap KartNext", "wait 1");
		Assert.Equal("Iron kart", Text("KartName"));
		Assert.Equal("300", Text("Kost"));
		Run("tap KartPrev", "wait 1");
		Assert.Equal("Wooden kart", Text("KartName"));
		Assert.False(Shown("KartPrev"));
		Run("tap KartNext", "wait 1");

		Run("tap BuyKart", "wait 1");
		// 500 - 300 leaves 200 and marks kart 1 as owned.
		Assert.Equal(1, Pref("KartNr1"));
		Assert.Equal(200, Pref("TotalC"));
		Assert.True(Shown("Owned"));
		Assert.False(Shown("BuyKart"));

		Run("tap SelectKart");
		// Selecting saves kart 1 as current and hides the select button.
		Assert.Equal(1, Pref("currentKart"));
		Assert.False(Shown("SelectKart"));
		Assert.DoesNotContain("Error", Output);
	}

	[Fact]
	public void UpgradesCostGoldAndShowTheirInfo()
	{
		PlayerPrefs.SetInt("TotalC", 450);
		Open();
		OpenShop();
		// Levels 1 and 2 cost 100 and 200; level 3's 300 is more than the 150 left.
		Run("tap PowerShopButton", "wait 1", "tap Upgrade1", "tap Upgrade1", "tap Upgrade1");
		// Two upgrades are paid, 450 - 100 - 200 = 150; the third tap is refused and the next cost
		// shows 300.
		Assert.Equal(3, Pref("Upgrade1"));
		Assert.Equal(150, Pref("TotalC"));
		Assert.Equal("3/10", Text("Total1"));
		Assert.Equal("300", Text("Cost1"));

		Run("tap Info1", "wait 1");
		// Info1 opens the Magnet info; InfoClose hides it.
		Assert.Equal("Magnet", Text("InfoName"));
		Assert.Equal("Coins fly to the kart from further away.", Text("InfoText"));
		Run("tap InfoClose");
		Assert.False(Shown("InfoScreen"));
		Assert.DoesNotContain("Error", Output);
	}

	[Fact]
	public void GoldShopAsksBillingAndAddsACompletedPurchase()
	{
		Open();
		OpenShop();
		Run("tap KartShopGold", "wait 1");
		Assert.Contains("OpenDaimondShop", Output);
		Assert.False(Shown("BuyComplete"));

		Run("tap Buy100");
		// Billing fails here and logs the product id, which is captured.
		Match failed = Regex.Match(Output, @"purchase of (\S+) failed");
		Assert.True(failed.Success);
		// No gold saved yet.
		Assert.Equal(-1, Pref("TotalC"));

		// Completing that purchase by hand adds 100 gold and shows the result.
		OnePF.OpenIAB.completePurchaseForTest(failed.Groups[1].Value);
		Assert.Equal(100, Pref("TotalC"));
		Assert.True(Shown("BuyComplete"));
		Assert.Equal("100", Text("GoldCount"));

		Run("tap GoldClose");
		// Closing the gold shop returns to the kart shop.
		Assert.False(Shown("DaimondShop"));
		Assert.True(Shown("KartShop"));
		Assert.DoesNotContain("Error", Output);
	}

	[Fact]
	public void OpenShopMovesTheCameraAndHoldsMenuInput()
	{
		Open();
		Transform cam = Camera.main.transform;
		OpenShop();
		// The shop moves the camera to x 30.
		Assert.Equal(new Vector3(30, 0, -10), cam.position);

		// Level menu taps under the shop are ignored: no page is saved and the scene stays 2.
		Run("tap NextPage", "tap MenuButton", "wait 1");
		Assert.Equal(-1, Pref("CurrentLevelSide"));
		Assert.Equal(2, Application.loadedLevel);

		Run("tap KartShopBack", "wait 3");
		Assert.False(Shown("KartShop"));
		Assert.Equal(new Vector3(0, 0, -10), cam.position);
	}

	[Fact]
	public void KeyCWipesSavedProgress()
	{
		PlayerPrefs.SetInt("TotalC", 50);
		PlayerPrefs.SetInt("CurrentLevel", 4);
		Open();
		Run("key C");
		Assert.Empty(PlayerPrefs.All);
	}

	// The rules.

	[Fact]
	public void AKartDearerThanTheGoldIsNotSold()
	{
		PlayerPrefs.SetInt("TotalC", 1299);
		Open();
		OpenShop();
		// The iron kart costs 300 of 1299, leaving 999; then on to the gold kart.
		Run("tap KartNext", "wait 1", "tap BuyKart", "tap KartNext", "wait 0.55");
		// 999 is left while the counter still eases down from 1299 past the gold kart's 1000.
		Assert.True(int.Parse(Text("KartCoins")) >= 1000);
		Run("tap BuyKart", "wait 1");
		// Not sold: the saved 999, not the counter, is checked against 1000.
		Assert.False(PlayerPrefs.HasKey("KartNr2"));
		Assert.Equal(999, Pref("TotalC"));
		Assert.True(Shown("BuyKart"));
		Assert.False(Shown("SelectKart"));
	}

	[Fact]
	public void UpgradesStopAtTen()
	{
		PlayerPrefs.SetInt("TotalC", 1000);
		PlayerPrefs.SetInt("Upgrade0", 9);
		Open();
		OpenShop();
		Run("tap PowerShopButton", "wait 1");
		// At level 9 the next upgrade costs 450.
		Assert.Equal("450", Text("Cost0"));

		Run("tap Upgrade0");
		// At 10 the upgrade button and the cost are hidden; 1000 - 450 leaves 550.
		Assert.Equal("10/10", Text("Total0"));
		Assert.False(Shown("Upgrade0Holder"));
		Assert.False(Shown("CostHolder0"));
		Assert.Equal(10, Pref("Upgrade0"));
		Assert.Equal(550, Pref("TotalC"));
	}

	[Fact]
	public void TheSavedPageComesBackWithItsButtons()
	{
		PlayerPrefs.SetInt("CurrentLevel", 40);
		PlayerPrefs.SetInt("CurrentLevelSide", 2);
		Open();
		// Saved page 2 starts at 11 and shows both arrows.
		Assert.Equal("11", Text("Normal0Nr"));
		Assert.True(Shown("PrevPage"));
		Assert.True(Shown("NextPage"));

		// Page 3 starts at 16 and is the last, so it has no next arrow.
		PlayerPrefs.SetInt("CurrentLevelSide", 3);
		Load(2);
		Run("wait 1");
		Assert.Equal("16", Text("Normal0Nr"));
		Assert.False(Shown("NextPage"));
	}

	[Fact]
	public void AReopenedGoldShopHidesTheLastPurchase()
	{
		Open();
		OpenShop();
		Run("tap KartShopGold", "wait 1");
		// run(300) shows a purchase result without billing.
		Find<DaimondShop>("DaimondShop").run(300);
		Assert.True(Shown("BuyComplete"));

		// The gold button also closes an open gold shop.
		Run("tap KartShopGold", "wait 0.2");
		Assert.False(Shown("DaimondShop"));
		Run("tap KartShopGold");
		Assert.True(Shown("DaimondShop"));
		Assert.False(Shown("BuyComplete"));
	}
}
