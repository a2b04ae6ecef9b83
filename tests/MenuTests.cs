// The intro and the main menu through the example's scenes 0 and 1, then the rules they rest on.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Loads the intro and main menu scenes, taps their buttons and checks the scene loaded, the sounds
/// playing, the prefs saved and the lines logged for analytics, ads and sharing. Menu loads scene 0
/// before scene 1 so the Sound object exists for Playing; Tip reads the tip shown now, the first
/// child under MinerTip's Parent. Most taps come after a second's wait, since buttons ignore taps
/// in their first half second. The last tests check those rules: early taps, the intro's load after
/// its transition, the once-a-day share bonus and the tip drawing.
/// </summary>
public class MenuTests : Play
{
	/// <summary>Scene 0 (for the kept music, effects, analytics and ads object), then the main menu.</summary>
	static void Menu()
	{
		Load(0);
		Load(1);
	}

	static bool Playing(string clip)
	{
		// True if any source under Sound plays this clip now.
		return Find("Sound").GetComponentsInChildren<AudioSource>().Any(s => s.clip != null && s.clip.name == clip && s.isPlaying);
	}

	static GameObject Tip() { return Find<MinerTip>("MinerTip").Parent.transform.GetChild(0).gameObject; }

	int Count(string line) { return Regex.Matches(Output, Regex.Escape(line)).Count; }

	[Fact]
	public void IntroFadesInThenRunsTheTransitionAndLoadsTheMenu()
	{
		Load(0);
		IntroScene intro = Find<IntroScene>("Intro");
		Run("wait 1");
		// One second in, the fade is about half done, with alpha 0.4 to 0.6, and the transition
		// has not started.
		Assert.InRange(intro.fead.material.color.a, 0.4f, 0.6f);
		Assert.False(intro.emt.gameObject.activeSelf);
		Run("wait 2.5");
		// At 3.5 s the transition runs while scene 0 is still loaded; scene 1 follows 2 s later.
		Assert.True(intro.emt.gameObject.activeSelf);
		Assert.True(intro.emt.State);
		Assert.Equal(0, Application.loadedLevel);
		Run("wait 2");
		Assert.Equal(1, Application.loadedLevel);
		// Sound is kept across the load.
		Assert.NotNull(GameObject.Find("Sound"));
	}

	[Fact]
	public void StartPlaysTheButtonSoundFadesAndLoadsTheLevelMenu()
	{
		Menu();
		Run("wait 1");
		Assert.True(Playing("Menu"));
		Run("tap StartButton");
		// Start plays the button sound and starts the transition; scene 2 comes 0.6 s later.
		Assert.True(Playing("Button"));
		Assert.True(Find<StartMenu>("Menu").trans.State);
		Assert.Equal(1, Application.loadedLevel);
		Run("wait 0.6");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void MoreGamesLogsTheEventAndAsksTheAdService()
	{
		Menu();
		Run("wait 1", "tap MoreGamesButton");
		Assert.Contains("Analytics: event ChartBoost_MoreGames", Output);
		Assert.Contains("Ads: more games", Output);
	}

	[Fact]
	public void CreditsButtonTogglesTheCreditsAndKeyCWipesProgress()
	{
		Menu();
		GameObject credits = Find<ShowCredits>("Menu").Credits;
		Run("wait 1", "tap CreditsButton");
		// The same button shows and hides the credits.
		Assert.True(credits.activeSelf);
		Run("tap CreditsButton");
		Assert.False(credits.activeSelf);
		// Prefs set after loading are wiped by C too.
		PlayerPrefs.SetInt("TotalC", 50);
		PlayerPrefs.SetInt("levelStars1", 3);
		Run("key C");
		Assert.Empty(PlayerPrefs.All);
	}

	[Fact]
	public void ExitQuitsAndEndsTheAnalyticsSession()
	{
		Menu();
		Run("wait 1", "tap ExitButton");
		Assert.True(EngineHost.Quitted);
		Assert.Contains("Analytics: event Game_End", Output);
		Assert.Contains("Analytics: session ended", Output);
	}

	[Fact]
	public void MuteReadsTheStoredVolumeAndTogglesIt()
	{
		// A saved volume of 0 starts the listener muted with the Off sprite; a tap switches it to
		// 1 and saves 1.
		PlayerPrefs.SetInt("Volume", 0);
		Menu();
		Run("wait 1");
		SpriteRenderer sprite = Find<SpriteRenderer>("MuteButton");
		MuteButton mute = Find<MuteButton>("MuteButton");
		Assert.Equal(0f, AudioListener.volume);
		Assert.Same(mute.Off, sprite.sprite);
		Run("tap MuteButton");
		Assert.Equal(1f, AudioListener.volume);
		Assert.Same(mute.On, sprite.sprite);
		Assert.Equal(1, PlayerPrefs.GetInt("Volume"));
	}

	[Fact]
	public void AnalyticsSessionStartsAtLaunchLogsPausesAndEndsOnDestroy()
	{
		Load(0);
		Run("wait 0.1");
		Assert.Contains("Analytics: session started", Output);
		Run("pause", "resume");
		Assert.Contains("Paused True", Output);
		Assert.Contains("Paused False", Output);
		// Pause and resume each log a Game_Paused event: 2.
		Assert.Equal(2, Count("Analytics: event Game_Paused"));
		UnityEngine.Object.Destroy(Find("Sound"));
		Run("wait 0.1");
		Assert.Equal(3, Count("Analytics: session ended"));
	}

	[Fact]
	public void ShareSignsInPostsAndAddsTheDailyGoldAndANewTip()
	{
		Menu();
		Run("wait 1");
		GameObject tip = Tip();
		Run("tap ShareButton", "wait 0.1");
		Assert.Contains("Facebook: posted", Output);
		Assert.Contains("Analytics: event Facebook_GetGold", Output);
		Assert.Equal(10, PlayerPrefs.GetInt("TotalC"));
		// today holds whole days since DateTime.MinValue.
		Assert.Equal(DateTime.Now.Subtract(DateTime.MinValue).Days, PlayerPrefs.GetInt("today"));
		// The old tip was destroyed and a new one is drawn.
		Assert.True(tip == null);
		Assert.NotNull(Tip());
		Run("wait 2");
		// The coin text reaches 10 within 2 s.
		Assert.Equal("10", Find<tk2dTextMesh>("TotalCoins").text);
	}

	[Fact]
	public void NewDrawsAnotherTip()
	{
		Menu();
		Run("wait 0.1");
		MinerTip tips = Find<MinerTip>("MinerTip");
		GameObject tip = Tip();
		// Setting New draws another tip in place of the old one; one child remains.
		tips.New = true;
		Run("wait 0.1");
		Assert.True(tip == null);
		Assert.Equal(1, tips.Parent.transform.childCount);
	}

	[Fact]
	public void StatsShowSavedGoldStarsCoinsTakenAndThrows()
	{
		PlayerPrefs.SetInt("TotalC", 25);
		PlayerPrefs.SetInt("levelStars1", 3);
		PlayerPrefs.SetInt("levelStars20", 2);
		PlayerPrefs.SetInt("TotalCoinsTaken", 40);
		PlayerPrefs.SetInt("TotalThrows", 7);
		Menu();
		Run("wait 0.1");
		Assert.Equal("25", Find<tk2dTextMesh>("TotalCoins").text);
		// 3 + 2 stars out of 60.
		Assert.Equal("5/60", Find<tk2dTextMesh>("TotalStars").text);
		Assert.Equal("40", Find<tk2dTextMesh>("TotalCoinsTaken").text);
		Assert.Equal("7", Find<tk2dTextMesh>("TotalThrows").text);
	}

	[Fact]
	public void TextHelpersShadowCopyAndFollowTheirTextsAndAPressedButtonGrows()
	{
		PlayerPrefs.SetInt("TotalC", 25);
		Menu();
		Run("wait 1", "tap CreditsButton");
		// A pressed button grows to 1.2 and is back at 1 within 0.5 s.
		Assert.Equal(1.2f, Find("CreditsButton").transform.localScale.x, 3);
		Run("wait 0.5");
		Assert.Equal(1f, Find("CreditsButton").transform.localScale.x, 3);
		// The shadow copies the coin text.
		Assert.Equal("25", Find<tk2dTextMesh>("TotalCoinsShadow").text);
		// The title and subtitle texts are shown through their first children.
		Assert.Equal("Main Menu", Find("Title").transform.GetChild(0).GetComponent<tk2dTextMesh>().text);
		Assert.Equal("Ride for the gold", Find("Subtitle").transform.GetChild(0).GetComponent<tk2dTextMesh>().text);
	}

	// The rules the menus rest on.

	[Fact]
	public void ButtonsIgnoreATapInTheirFirstHalfSecond()
	{
		Menu();
		// Taps right after the load do nothing: no ad and no scene change.
		Run("tap MoreGamesButton", "tap StartButton", "wait 1");
		Assert.DoesNotContain("Ads: more games", Output);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void IntroTapStartsTheTransitionAndLoadsOnlyOnceItIsDone()
	{
		Load(0);
		IntroScene intro = Find<IntroScene>("Intro");
		// A tap at 0.2 s starts the transition; a second tap at once loads nothing; a tap 0.5 s
		// later loads scene 1.
		Run("wait 0.2", "tap 100 100");
		Assert.True(intro.emt.gameObject.activeSelf);
		Run("tap 100 100");
		Assert.Equal(0, Application.loadedLevel);
		Run("wait 0.5", "tap 100 100");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ShareBonusIsPaidOnceADay()
	{
		Menu();
		// Both shares post, but the bonus of 10 is paid only once.
		Run("wait 1", "tap ShareButton", "tap ShareButton");
		Assert.Equal(2, Count("Facebook: posted"));
		Assert.Equal(1, Count("Facebook_GetGold"));
		Assert.Equal(10, PlayerPrefs.GetInt("TotalC"));
	}

	[Fact]
	public void OnTheShareDayTheFirstTipIsNeverDrawn()
	{
		// Today's share is already saved.
		PlayerPrefs.SetInt("today", DateTime.Now.Subtract(DateTime.MinValue).Days);
		Menu();
		Run("wait 0.1");
		MinerTip tips = Find<MinerTip>("MinerTip");
		// texts[0] is the first tip; none of the 8 draws shows it.
		string first = tips.texts[0].GetComponent<tk2dTextMesh>().text;
		for (int i = 0; i < 8; i++)
		{
			Assert.NotEqual(first, Tip().GetComponent<tk2dTextMesh>().text);
			tips.New = true;
			Run("wait 0.1");
		}
	}
}
