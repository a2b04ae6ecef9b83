// Scene 0, the intro (the overlay fades in, then the transition and scene 1) with the object kept for
// the whole run, and scene 1, the main menu: start, quit, credits, more games, mute, share for daily
// gold, the miner's tip and the saved stats.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	static void BuildIntro()
	{
		Kit.Cam("Main Camera", 0, 0);
		IntroScene intro = Kit.Obj("Intro").AddComponent<IntroScene>();
		// The overlay is 20 x 14, the same size Kit.Fade gives its own sprite.
		intro.fead = Kit.Sprite(Kit.Obj("Overlay", intro.gameObject), 20, 14);
		intro.emt = Kit.Fade("Transition", intro.gameObject, false);
		intro.emt.playOnEnable = true;
		// The transition starts uncovered and inactive. With playOnEnable set, it plays once it is
		// activated.
		intro.emt.gameObject.SetActive(false);
		// The keeper goes at the root here, whereas the game scene builds one under its inactive
		// prefabs holder.
		Kit.Keeper();
	}

	static void BuildMainMenu()
	{
		Kit.Cam("Main Camera", 0, 0);
		GameObject prefabs = Kit.Prefabs();

		GameObject menu = Kit.Obj("Menu");
		StartMenu start = menu.AddComponent<StartMenu>();
		// The four buttons form a column 1.2 units apart: start at y 1, credits at -0.2, more
		// games at -1.4 and exit at -2.6.
		start.StartButton = MenuButton("StartButton", menu, 0, 1);
		start.ExitButton = MenuButton("ExitButton", menu, 0, -2.6f);
		start.CreditsButton = MenuButton("CreditsButton", menu, 0, -0.2f);
		start.MoreGames = MenuButton("MoreGamesButton", menu, 0, -1.4f);
		start.trans = Kit.Fade("Transition", menu, true);
		start.trans.playOnEnable = true;

		ShowCredits credits = menu.AddComponent<ShowCredits>();
		// ShowCredits and Quit get the same KButton objects that StartMenu holds.
		credits.button = start.CreditsButton;
		credits.Credits = Kit.Text("Credits", menu, 0, 2, "Made by the miners").gameObject;
		credits.Credits.SetActive(false);
		menu.AddComponent<Quit>().button = start.ExitButton;

		// This button is built by hand rather than through MenuButton, so it is a 1 x 1 sprite
		// instead of 2 x 1, and MuteButton is given the two blank sprites On and Off.
		GameObject mute = Kit.Obj("MuteButton", menu, 6.5f, -4.2f);
		Kit.Sprite(mute);
		mute.AddComponent<KButton>();
		mute.AddComponent<KHoldScale>();
		MuteButton muteButton = mute.AddComponent<MuteButton>();
		muteButton.On = Kit.Blank("SoundOn");
		muteButton.Off = Kit.Blank("SoundOff");

		menu.AddComponent<FacebookChare>().share = MenuButton("ShareButton", menu, 4.5f, -4.2f);

		MinerTip tip = Kit.Obj("MinerTip", menu, -4.5f, -2).AddComponent<MinerTip>();
		tip.UpperText = Kit.Text("TipUpper", tip.gameObject, 0, 1, "Miner's tip");
		tip.InfoText = Kit.Text("TipInfo", tip.gameObject, 0, -1, "Share once a day for gold");
		tip.Parent = Kit.Obj("Tip", tip.gameObject);
		tip.texts = new List<GameObject>();
		foreach (string s in new[] { "Hold to aim, let go to throw", "A quick tap blasts the kart up",
			"Buy upgrades in the kart shop", "Three stars open the hard mode" })
			tip.texts.Add(Kit.Text("TipText", prefabs, 0, 0, s).gameObject);

		tk2dTextMesh coins = Kit.Text("TotalCoins", menu, -5, 4.2f);
		coins.gameObject.AddComponent<TotalCoins>().totalCoins = coins;
		// The shadow is a child of the coin count, offset 0.02 to the right and 0.05 down.
		Kit.Text("TotalCoinsShadow", coins.gameObject, 0.02f, -0.05f).gameObject.AddComponent<KTextFollower>();
		tk2dTextMesh stars = Kit.Text("TotalStars", menu, -5, 3.4f);
		TotalStart totalStars = stars.gameObject.AddComponent<TotalStart>();
		totalStars.text = stars;
		// This 20 matches TotalLevels in the level menu.
		totalStars.Levels = 20;
		tk2dTextMesh taken = Kit.Text("TotalCoinsTaken", menu, 5, 4.2f);
		taken.gameObject.AddComponent<TotalCoinsTaken>().text = taken;
		tk2dTextMesh throws = Kit.Text("TotalThrows", menu, 5, 3.4f);
		throws.gameObject.AddComponent<TotalThrows>().text = throws;

		tk2dTextMesh title = Kit.Text("Title", menu, 0, 3.6f, "Main Menu");
		// The title's shadow text is made under the prefabs holder, not under the title.
		title.gameObject.AddComponent<KTextShaddow>().text = Kit.Text("TitleShadow", prefabs, 0, 0);
		Kit.Text("Subtitle", menu, 0, 2.8f, "Ride for the gold").gameObject.AddComponent<KCopyText>().Offcet = new Vector3(0.02f, -0.05f, 0);
	}

	/// <summary>
	/// The button gets Kit.Button's default size of 2 x 1, plus a KHoldScale.
	/// </summary>
	static KButton MenuButton(string name, GameObject parent, float x, float y)
	{
		KButton button = Kit.Button(name, parent, x, y);
		button.gameObject.AddComponent<KHoldScale>();
		return button;
	}
}
